/*
 * Builds rank rows: addItem puts a copy of itemObject under the grid, or under the scroll if there
 * is no grid. showLike calls showLike on each child row.
 */
using UnityEngine;

using LitJson;
public class WorldWarRankScrollView : DynamicScrollView {
    public GameObject itemObject;

    public GameObject addItem() {
        GameObject obj;
        if (grid) {
            obj = NGUITools.AddChild(grid.gameObject, itemObject);
        } else {
            obj = NGUITools.AddChild(scroll.gameObject, itemObject);
        }
        // itemObject must carry a WorldWarRankItem, or item is null and show throws.
        WorldWarRankItem item = obj.GetComponent<WorldWarRankItem>();
        item.show();
        return obj;
    }
    public void showLike() {
        for (int i = 0, n = Length(); i < n; i++) {
            GameObject child = getChild(i);
            WorldWarRankItem item = child.GetComponent<WorldWarRankItem>();
            item.showLike();
        }
    }
}
