// Stand-in for the NGUI toolkit's widgets (global namespace): they keep their values (text,
// sprite name, size, alpha, toggle and slider state) without drawing anything.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth;
	[SerializeField] protected Color mColor = Color.white;

	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
	/// <summary>
	/// Does nothing here; NGUI's version snaps the widget's position and scale to whole pixels.
	/// </summary>
	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = string.Empty;
	[SerializeField] int mFontSize = 20;
	public string text { get { return mText; } set { mText = value ?? string.Empty; } }
	public int fontSize { get { return mFontSize; } set { mFontSize = value; } }

	/// <summary>
	/// Fits text into the label's width and the given height, one character per fontSize cell;
	/// false when it had to be cut.
	/// </summary>
	public bool Wrap(string text, out string final, int height)
	{
		int capacity = Math.Max(1, width / fontSize) * Math.Max(0, height / fontSize);
		if (text.Length <= capacity)
		{
			final = text;
			return true;
		}
		final = text.Substring(0, capacity);
		return false;
	}
}

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName = string.Empty;
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UITexture : UIWidget
{
	public Texture2D mainTexture;
	public override void MakePixelPerfect()
	{
		if (mainTexture == null) return;
		width = mainTexture.width;
		height = mainTexture.height;
	}
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
	public Sprite nextSprite { get { return sprite2D; } set { sprite2D = value; } }
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	public int depth;
	public override float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

public class UIButton : MonoBehaviour
{
	/// <summary>A disabled button takes no taps: this switches its collider.</summary>
	public bool isEnabled
	{
		// Only a BoxCollider counts and no disabled look is shown; NGUI checks any collider and
		// updates the button's state.
		get { BoxCollider box = GetComponent<BoxCollider>(); return enabled && box != null && box.enabled; }
		set { BoxCollider box = GetComponent<BoxCollider>(); if (box != null) box.enabled = value; }
	}
}

public class UIToggle : MonoBehaviour
{
	[SerializeField] bool mValue;
	public bool value { get { return mValue; } set { mValue = value; } }
	/// <summary>
	/// Flips the value with no onChange callbacks or toggle groups, which NGUI's UIToggle has.
	/// </summary>
	void OnClick()
	{
		if (enabled) value = !value;
	}
}

public class UISlider : MonoBehaviour
{
	[SerializeField] float mValue;
	[NonSerialized] public List<EventDelegate> onChange = new List<EventDelegate>();
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (Math.Abs(v - mValue) < 1e-6f) return;
			mValue = v;
			EventDelegate.Execute(onChange);
		}
	}
}

/// <summary>Text input; its value shows in its label.</summary>
public class UIInput : MonoBehaviour
{
	public UILabel label;
	[SerializeField] string mValue = string.Empty;
	[NonSerialized] public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? string.Empty;
			if (label != null) label.text = mValue;
		}
	}
	public void Submit() { EventDelegate.Execute(onSubmit); }
}

/// <summary>Lays out its active children in rows of maxPerLine (0: one row) cells.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;
	/// <summary>
	/// Places active children in child order only; NGUI's grid also applies its sorting,
	/// arrangement and pivot settings.
	/// </summary>
	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform.children.ToArray())
		{
			if (!child.gameObject.activeSelf) continue;
			int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
			child.localPosition = new Vector3(x * cellWidth, -y * cellHeight, 0);
			i++;
		}
	}
}

public class UIScrollView : MonoBehaviour { }
public class UIRoot : MonoBehaviour { }

/// <summary>Moves its target by each drag's delta.</summary>
public class UIDragObject : MonoBehaviour
{
	public Transform target;
	void OnDrag(Vector2 delta)
	{
		if (enabled && target != null) target.localPosition += (Vector3)delta;
	}
}

public class UICamera : MonoBehaviour
{
	public static Camera mainCamera;
	void Awake() { mainCamera = GetComponent<Camera>(); }
	/// <summary>
	/// Always false here; NGUI returns whether the object is the one currently hovered.
	/// </summary>
	public static bool IsHighlighted(GameObject go) { return false; }
	public static void Notify(GameObject go, string funcName, object obj)
	{
		// Without DontRequireReceiver, Unity logs an error when no script handles funcName; NGUI
		// passes that option, so a missing receiver is ignored.
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj);
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public static UIEventListener current;
	public VoidDelegate onClick;
	public VoidDelegate onDragStart;
	public VoidDelegate onDragEnd;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
	void OnClick() { current = this; if (onClick != null) onClick(gameObject); current = null; }
	void OnDragStart() { current = this; if (onDragStart != null) onDragStart(gameObject); current = null; }
	void OnDragEnd() { current = this; if (onDragEnd != null) onDragEnd(gameObject); current = null; }
}

public class EventDelegate
{
	public delegate void Callback();
	Callback callback;
	public bool oneShot;

	public EventDelegate(Callback callback) { this.callback = callback; }
	public void Execute() { if (callback != null) callback(); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
	{
		foreach (EventDelegate existing in list)
			if (existing.callback == callback) return existing;
		EventDelegate del = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(del);
		return del;
	}

	/// <summary>Runs each delegate once; one-shot ones are then removed.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (!list.Contains(del)) continue;
			del.Execute();
			if (del.oneShot) list.Remove(del);
		}
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject("GameObject");
		go.transform.SetParent(parent.transform, false);
		go.layer = parent.layer;
		return go;
	}
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = UnityEngine.Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}
	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		T widget = AddChild(go).AddComponent<T>();
		widget.name = typeof(T).Name;
		return widget;
	}
	public static Camera FindCameraForLayer(int layer)
	{
		// Ignores the layer here; NGUI looks for the camera whose culling mask contains it.
		return UICamera.mainCamera ?? UnityEngine.Object.FindObjectOfType<Camera>();
	}
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}
}

public static class NGUIMath
{
	public static int RepeatIndex(int val, int max)
	{
		if (max < 1) return 0;
		while (val < 0) val += max;
		while (val >= max) val -= max;
		return val;
	}
}

public static class RealTime
{
	public static float time { get { return Time.realtimeSinceStartup; } }
}
