/*
 * Serializable pair of a UIWidget and a data index that starts at -1.
 */
using System;
using UnityEngine;

[Serializable]
public class LoopItemObject {
    public UIWidget widget;
    public int dataIndex = -1;
}
