/*
 * Each frame copies the upgrade item's level into a field and logs it to the console.
 */
using UnityEngine;

public class StorePanelChoose : MonoBehaviour {
	public UpgradeItem item;
	public UISprite[] updateSprite;
    private int level;
    void Update () {
        level = item.Level;
        Debug.Log(item.Level);
        for(int i = 0;i <= level;i++)
        {
        }
	}
}
