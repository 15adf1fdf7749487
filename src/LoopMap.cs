/*
 * Builds a scrolling parallax background. initMap clears the children of any existing layer
 * widgets, then loads far and middle layers whose names come from the map id and sets their
 * starting offsets. Each layer is a UIWidget holding UITexture tiles placed side by side. Every
 * frame, Update slides each layer left at its own rate scaled by speed, and moveBackGround moves a
 * tile that has passed fully off the left to the end of its row.
 */
using System;
using UnityEngine;

public class LoopMap : BaseMonoBehaviour
{
    private UIWidget _farfar;
    private UIWidget _far;
    private UIWidget _middle;
    private UIWidget _front;

    public Boolean move = true;
    /// <summary>
    /// Multiplies every layer's rate factor in Update.
    /// </summary>
    public float speed = 1.5f;

    public void Awake()
    {

    }

    public void initMap(int mapId)
    {
        if (_farfar != null)
        {
            TransformUtils.removeAllChilds(_farfar.gameObject);
        }
        //far山和云
        if (_far != null)
        {
            TransformUtils.removeAllChilds(_far.gameObject);
        }
        //middle
        if (_middle != null)
        {
            TransformUtils.removeAllChilds(_middle.gameObject);
        }
        //front
        if (_front != null)
        {
            TransformUtils.removeAllChilds(_front.gameObject);
        }

        // Far uses depth 2 with three tiles and middle uses depth 3 with two, so middle draws
        // above far; for mapId 4 this loads "Treasurefar4" and "Treasuremap4".
        _far = loadBackGround("Treasurefar" + mapId, 2, 3);
        _middle = loadBackGround("Treasuremap" + mapId, 3, 2);

        //位置矫正 起初的偏移
        var offset = new Vector3(0, 32);
        if (_farfar != null)
        {
            _farfar.transform.localPosition = offset;
        }
        if (_far != null)
        {
            _far.transform.localPosition = new Vector3(-60, 16);
        }
        if (_middle != null)
        {
            _middle.transform.localPosition = offset;
        }
        if (_front != null)
        {
            _front.transform.localPosition = offset;
        }
    }


    /// <summary>
    /// Creates a container widget plus count tiles of the same texture, each placed one tile width
    /// further right; count 3 gives x = 0, w and 2w.
    /// </summary>
    private UIWidget loadBackGround(String mapStr, int depth, int count = 2)
    {
        var widget = NGUITools.AddWidget<UIWidget>(this.gameObject);
        widget.name = mapStr;
        UITexture child = NGUITools.AddWidget<UITexture>(this.gameObject);
        child.name = mapStr + "1";
        child.depth = depth;
        Res.showSecMapTexture(child, mapStr);
        child.MakePixelPerfect();
        // Height is forced to 512 after the native size is applied; width stays as
        // MakePixelPerfect set it.
        child.height = 512;
        child.transform.parent = widget.transform;
        //副背景
        for (int i = 0; i < count - 1; i++)
        {
            var child1 = NGUITools.AddWidget<UITexture>(this.gameObject);
            if (child1 != null)
            {
                child1.name = mapStr + "2";
                child1.depth = depth;
                Res.showSecMapTexture(child1, mapStr);
                child1.MakePixelPerfect();
                child1.height = 512;
                // The offset is set while the tile is still a child of this object; reparenting
                // keeps world position, so the offset carries over.
                child1.transform.localPosition = new Vector3(child1.width * (i + 1), 0, 0);
                child1.transform.parent = widget.transform;
            }
        }

        return widget;
    }

    // Update is called once per frame
    public void Update()
    {
        // Farther layers move slower; with speed 1.5 the factors are 0.225, 0.27, 0.75 and 1.2.
        if (move)
        {
            //背景的移动
            if (this._farfar)
            {
                moveBackGround(this._farfar, 0.15f * this.speed);
            }
            if (this._far)
            {
                moveBackGround(this._far, 0.18f * this.speed);
            }
            // No null check here, because moveBackGround tests the widget itself.
            moveBackGround(this._middle, 0.5f * this.speed);
            moveBackGround(this._front, 0.8f * this.speed);
        }
    }

    /// <summary>
    /// time is a rate factor, not a duration: each frame a tile moves deltaTime * time of 100 units
    /// left, so 0.02 s at 0.75 moves it 1.5 units. Lerp clamps the fraction, so a tile moves at
    /// most 100 units per frame.
    /// </summary>
    private static void moveBackGround(UIWidget background, float time)
    {
        if (background)
        {
            for (int i = 0; i < background.transform.childCount; i++)
            {
                var childTrans = background.transform.GetChild(i);

                // Every child must carry a UITexture, because its width sets the wrap distance.
                var texture = childTrans.GetComponent<UITexture>();
                var width = texture.width;
                //将第一个移动到最后一个
                var lp = childTrans.localPosition;
                // A tile wholly left of -width jumps ahead by width times the tile count; with
                // width 1024 and 2 tiles, x = -1030 becomes 1018. The jump assumes all tiles share
                // one width.
                if (lp.x < -width)
                {
                    // Assigning a Vector2 sets the local z to 0.
                    childTrans.localPosition = new Vector2(lp.x + width * background.transform.childCount, lp.y);
                    lp = childTrans.localPosition;
                }
                var from = lp.x;
                var to = from - 100;
                childTrans.localPosition = new Vector2(Mathf.Lerp(from, to, Time.deltaTime * time), lp.y);

            }
        }
    }

}
