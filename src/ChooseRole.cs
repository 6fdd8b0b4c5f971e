/*
 * Role selection carousel: the static role index, 9 to 11, picks the selected character, and
 * Update shows only that role's price label and name. MoveLeft and MoveRight slide this transform
 * in steps of 10000 units and wrap between the start and end markers. ChooseMyRole buys the role
 * with crystals if it is still locked, stores the unlock in PlayerPrefs, and applies the role to
 * the player.
 */
using UnityEngine;
using MelmeVel;

public class ChooseRole : MonoBehaviour {
    public Transform StartTR;
    public Transform EndTR;
	public GameObject[] myRolesLists;
    
	public UILabel[] myRolesMoney;
    //生效模型的名字；
    public UILabel roleName;

    /// <summary>
    /// Static, so every instance shares it; it indexes myRolesLists and myRolesMoney directly, so
    /// both arrays need at least 12 entries.
    /// </summary>
    public static int role = 9;
	
	// Update is called once per frame
	void  Update ()
	{
		if(role == 9)
        {
			myRolesMoney[9].gameObject.SetActive(true);
			roleName.text = "Tiger";
			
        }
        else
        {
			myRolesMoney[9].gameObject.SetActive(false);
        }
		
		if(role ==10)
        {
			myRolesMoney[10].gameObject.SetActive(true);
			roleName.text = "Snake";
        }
        else
        {
			myRolesMoney[10].gameObject.SetActive(false);
        }
		
		if(role == 11)
        {
			myRolesMoney[11].gameObject.SetActive(true);
			roleName.text = "Rabbit";
        }
        else
        {
			myRolesMoney[11].gameObject.SetActive(false);
        }
	}
	
	
    /// <summary>
    /// Steps one role left; from within 5000 units of StartTR it wraps to EndTR's x, resetting y
    /// and z to 0, and sets role 11.
    /// </summary>
    void MoveLeft()
    {
        if (transform.localPosition.x > StartTR.localPosition.x+5000)
        {
            transform.localPosition -= new Vector3(10000, 0, 0);
            role--;
        }
        else
        {
            transform.localPosition = new Vector3(EndTR.localPosition.x, 0, 0);
            role = 11;
        }
    }
    void MoveRight()
    {
		
        // Mirror of MoveLeft: near EndTR it wraps back to StartTR's x and role 9.
        if (transform.localPosition.x < EndTR.localPosition.x-5000)
        {
            transform.localPosition += new Vector3(10000, 0, 0);
            role++;
        }
        else
        {
            transform.localPosition = new Vector3(StartTR.localPosition.x, 0, 0);
            role = 9;
        }
    }
    
	public string boughtRoleId;
	public void ChooseMyRole()
	{
        // 0 means locked; the key is the role's _id plus "_unlocked", the same key RolesAttri
        // reads for its price label.
        int unLock=PlayerPrefs.GetInt(myRolesLists[role].GetComponent<RolesAttri>()._id + "_unlocked",0);
        
		if(PersistValues.self.CryStal < myRolesLists[role].GetComponent<RolesAttri>().price && unLock == 0)
		{

			PanelManager.me.ShowMoneyWarnPanel(); 
			return;
		}
        if (PersistValues.self.CryStal >= myRolesLists[role].GetComponent<RolesAttri>().price && unLock == 0)
        {
            PersistValues.self.CryStal -= myRolesLists[role].GetComponent<RolesAttri>().price;
            boughtRoleId = myRolesLists[role].GetComponent<RolesAttri>()._id;
			PlayerPrefs.SetInt(myRolesLists[role].GetComponent<RolesAttri>()._id+"_unlocked",1);
        }
		// Reached both for roles that were already unlocked and for roles just bought.
		PanelManager.me.OkChooseRole();
        Player.self.SetModel(role);
	}
}
