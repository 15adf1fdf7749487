using UnityEngine;

/// <summary>
/// A scroll list whose rows are made from a template; rows live under grid when there is one.
/// </summary>
public class DynamicScrollView : BaseMonoBehaviour {
	public UIGrid grid;
	public UIScrollView scroll;

	private Transform content{
		get{
			return grid ? grid.transform : scroll.transform;
		}
	}

	public int Length(){
		return content.childCount;
	}

	public GameObject getChild(int index){
		return content.GetChild(index).gameObject;
	}

	public void removeItems(){
		TransformUtils.removeAllChilds(content.gameObject);
	}

	public void Reposition(){
		if(grid){
			grid.Reposition();
		}
	}
}
