// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with Unity's lifecycle rules run by reflection and Instantiate
// cloning whole hierarchies. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name = string.Empty;
		internal bool destroyed;
		public HideFlags hideFlags;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>
		/// Destruction happens at once here: OnDisable and OnDestroy run and the object compares
		/// equal to null before the call returns, whereas Unity's Destroy waits until after the
		/// current frame's updates.
		/// </summary>
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static void DestroyImmediate(Object obj) { Engine.Destroy(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Only a root object is kept, as in Unity.
			if (go != null && go.transform.parent is null) go.keep = true;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static Object Instantiate(Object original)
		{
			Component c = original as Component;
			GameObject go = c != null ? c.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = Engine.Clone(go);
			return map[original];
		}
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool m_active = true;
		internal bool isAsset;
		internal bool keep;
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			isAsset = Engine.buildingAsset;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (!isAsset) Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && m_active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (destroyed || m_active == value) return;
			m_active = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b) b.Sync();
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}
		void Collect<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components)
				if (c is T t && !c.destroyed) list.Add(t);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Collect(list, includeInactive);
		}

		/// <summary>
		/// A name that no component defines is silently skipped here, while Unity's SendMessage
		/// logs an error by default when nothing receives the message.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m && !c.destroyed) m.Call(methodName, value);
		}

		/// <summary>Finds an active object by name, or by a "/"-separated path from a root.</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in Engine.Objects())
			{
				if (!go.activeInHierarchy || go.name != parts[0]) continue;
				if (parts.Length == 1) return go;
				if (go.transform.parent != null) continue;
				Transform t = go.transform.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] GameObject m_gameObject;
		public GameObject gameObject { get { return m_gameObject; } internal set { m_gameObject = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Transform : Component
	{
		Transform m_parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 world = position;
			if (!(m_parent is null)) m_parent.children.Remove(this);
			m_parent = p;
			if (!(p is null)) p.children.Add(this);
			if (worldPositionStays) position = world;
			Engine.Refresh(gameObject);
		}
		internal void Detach()
		{
			if (!(m_parent is null)) m_parent.children.Remove(this);
			m_parent = null;
		}

		public Vector3 position
		{
			get { return m_parent is null ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = m_parent is null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return m_parent is null ? local : m_parent.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 local = m_parent is null ? world : m_parent.InverseTransformPoint(world);
			Vector3 p = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		/// <summary>Direct children by exact name, "a/b/c" for deeper ones.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t is null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_enabled = true;
		internal bool awoken, started, running;
		public bool enabled { get { return m_enabled; } set { m_enabled = value; Sync(); } }

		/// <summary>Brings Awake, OnEnable and OnDisable in line with the object's state.</summary>
		internal void Sync()
		{
			if (destroyed || gameObject.isAsset) return;
			if (!awoken && gameObject.activeInHierarchy)
			{
				awoken = true;
				Call("Awake");
			}
			bool should = !destroyed && awoken && m_enabled && gameObject.activeInHierarchy;
			if (should != running)
			{
				running = should;
				Call(should ? "OnEnable" : "OnDisable");
			}
		}

		internal void Call(string method, object arg = null)
		{
			MethodInfo m = Engine.FindMethod(GetType(), method, arg?.GetType());
			if (m == null) return;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.ToString());
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending(this, methodName, Time.time + time, -1)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Pending(this, methodName, Time.time + time, repeatRate));
		}
		public void CancelInvoke() { Engine.invokes.RemoveAll(p => p.target == this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(p => p.target == this && p.method == methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>The scene, the lifecycle and cloning behind the object model.</summary>
	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static bool buildingAsset;
		static Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();

		internal class Pending
		{
			public MonoBehaviour target; public string method; public float due; public float repeat;
			public Pending(MonoBehaviour target, string method, float due, float repeat)
			{
				this.target = target; this.method = method; this.due = due; this.repeat = repeat;
			}
		}

		internal static GameObject[] Objects() { return objects.ToArray(); }

		internal static MethodInfo FindMethod(Type type, string name, Type argType)
		{
			var key = (type, name, argType);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; found == null && t != null && t != typeof(Behaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(flags))
				{
					ParameterInfo[] parameters = m.GetParameters();
					int n = parameters.Length;
					if (m.Name == name && (n == 0 || (n == 1 && parameters[0].ParameterType.IsAssignableFrom(argType))) && !m.IsGenericMethod)
					{
						if (found == null || n == 1) found = m;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		internal static void Refresh(GameObject go)
		{
			if (go.isAsset || go.destroyed) return;
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b) b.Sync();
			foreach (Transform child in go.transform.children.ToArray())
				Refresh(child.gameObject);
		}

		internal static void Destroy(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			GameObject go = obj as GameObject;
			// Destroying a Transform here destroys its whole GameObject and children; Unity
			// refuses to destroy a Transform and logs an error.
			if (go == null && obj is Transform) go = ((Transform)obj).gameObject;
			if (go != null)
			{
				go.transform.Detach();
				DestroyTree(go);
				return;
			}
			Component c = (Component)obj;
			DestroyComponent(c);
			c.gameObject.components.Remove(c);
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				DestroyTree(child.gameObject);
			foreach (Component c in go.components.ToArray())
				DestroyComponent(c);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			Behaviour b = c as Behaviour;
			if (b != null && b.running)
			{
				b.running = false;
				b.Call("OnDisable");
			}
			c.destroyed = true;
			if (!(b is null) && b.awoken) b.Call("OnDestroy");
			invokes.RemoveAll(p => p.target == c);
		}

		/// <summary>
		/// Clones a hierarchy: serialized fields are copied, references into the hierarchy point at
		/// the clones, lists and arrays are copied. The clone wakes once it is complete.
		/// </summary>
		internal static Dictionary<Object, Object> Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			buildingAsset = true;
			GameObject root = CloneTree(original, null, map);
			buildingAsset = false;
			root.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			foreach (Object o in map.Values)
				if (o is GameObject g) { g.isAsset = false; objects.Add(g); }
			Refresh(root);
			return map;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(original.name);
			go.m_active = original.m_active;
			go.layer = original.layer;
			map[original] = go;
			map[original.transform] = go.transform;
			Transform t = go.transform, o = original.transform;
			if (parent != null) t.SetParent(parent, false);
			t.localPosition = o.localPosition;
			t.localRotation = o.localRotation;
			t.localScale = o.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in o.children)
				CloneTree(child.gameObject, t, map);
			return go;
		}

		internal static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(flags))
					if (Serialized(f)) f.SetValue(to, MapValue(f.GetValue(from), map));
		}

		static object MapValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!(o is null)) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(MapValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(MapValue(item, map));
				return copy;
			}
			// Any other reference, such as an instance of a plain class or a dictionary, ends up
			// shared by the original and the clone. Unity copies a serializable class into the
			// clone and does not carry a dictionary over at all.
			return value;
		}

		/// <summary>One frame: pending Starts, Updates, due Invokes.</summary>
		internal static void Frame()
		{
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject go in Objects())
				foreach (Component c in go.components)
					if (c is Behaviour b && b.running) live.Add(b);
			foreach (Behaviour b in live)
			{
				if (b.running && !b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (Behaviour b in live)
				if (b.running && b.started) b.Call("Update");
			foreach (Pending p in invokes.ToArray())
			{
				if (p.due > Time.time + 1e-4f || !invokes.Contains(p)) continue;
				if (p.repeat >= 0) p.due += p.repeat;
				else invokes.Remove(p);
				if (p.target.gameObject.activeInHierarchy) p.target.Call(p.method);
			}
		}
	}
}
