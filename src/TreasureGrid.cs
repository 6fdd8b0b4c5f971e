/*
 * Fills a fixed set of sprite slots with the unlocked treasures, packed to the front in list
 * order, and gives the remaining slots a placeholder sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureGrid : MonoBehaviour {
	
	public GameObject prefab;
	
	public List<TreasureItem> treasures;
	public List<UISprite> treasureImages;
	
	void OnEnable(){
		
		// index counts filled slots; with treasures 2 and 5 unlocked, slots 0 and 1 get them.
		// There must be at least as many slots as unlocked treasures.
		int index = 0;
		for(int i = 0 ; i < treasures.Count ; i++){
			if(treasures[i].Unlocked == 1)
			{
				treasureImages[index].spriteName = treasures[i].imageName;
				treasureImages[index].MakePixelPerfect();
				index = index + 1;
			}
		}
		for(int i = index ; i < treasureImages.Count ; i++){
			treasureImages[i].spriteName = "treasures_no";
			treasureImages[i].MakePixelPerfect();
		}
	}
	
	/// <summary>
	/// Editor action that rebuilds 30 items with ids 40001 to 40030 and relinks each existing slot
	/// to its itemNN/treasure child.
	/// </summary>
	[ContextMenu("update data")]
	void UpdateData(){
		treasures = new List<TreasureItem>();
		for (int i = 1; i <= 30; i++) {
			TreasureItem item = new TreasureItem();
			item.id = (40000+i).ToString();
			item.imageName = "treasures" + string.Format("{0:D2}",i);
			treasures.Add(item);
		}
		
		for (int i = 0; i < treasureImages.Count; i++) {
			treasureImages[i] = transform.FindChild("item" + string.Format("{0:D2}",(i+1))).FindChild("treasure").GetComponent<UISprite>();
		}
	}
}
