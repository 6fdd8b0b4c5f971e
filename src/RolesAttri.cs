/*
 * Shows the role's price, or 0 once PlayerPrefs marks its id as unlocked.
 */
using UnityEngine;

public class RolesAttri : MonoBehaviour {
	public string _id;
	public int price;
	public UILabel money;

	void OnEnable()
	{
		money.text = "0";
		if (PlayerPrefs.GetInt (_id + "_unlocked", 0) == 0) {
			money.text = string.Empty + price;
		}
	}
}
