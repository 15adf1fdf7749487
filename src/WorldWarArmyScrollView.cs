/*
 * Creates a troop slider row under the grid if one is set, otherwise directly under the scroll
 * view, and initializes it through WorldWarArmySlider.show.
 */
using UnityEngine;

public class WorldWarArmyScrollView : DynamicScrollView 
{
	public GameObject itemObject;
	public WorldWarArmyScrollView(){
	}

	public GameObject addItem(wow_troop_info wiInfo, wow_troop_multi wmInfo , int type, int maxNum = 0)
	{
		GameObject go;
		if (grid) {
			go = NGUITools.AddChild(grid.gameObject, itemObject);
		}else {
			go = NGUITools.AddChild(scroll.gameObject, itemObject);
		}
	
		WorldWarArmySlider item = go.GetComponent<WorldWarArmySlider>();
		item.show(wiInfo,wmInfo,type,maxNum);
		return go;
	}

}
