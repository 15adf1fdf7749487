// Stand-in for Unity's assets (UnityEngine): Resources reads prefabs (the text format of
// DESIGN.md), text and PNG placeholders from Resources/ beside the running assembly; textures,
// sprites, colliders, cameras and canvases hold their values without rendering.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Texture2D : Object
	{
		Color[] pixels;
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public Color GetPixel(int x, int y)
		{
			// Outside the texture this stub gives clear, whereas Unity clamps or repeats the
			// coordinates by the texture's wrap mode.
			if (pixels == null || x < 0 || y < 0 || x >= width || y >= height) return Color.clear;
			return pixels[y * width + x];
		}
		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= width || y >= height) return;
			if (pixels == null) pixels = new Color[width * height];
			pixels[y * width + x] = color;
		}
		/// <summary>
		/// Does nothing here; Unity uploads the set pixels to the GPU.
		/// </summary>
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, name = texture.name };
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class BoxCollider : Behaviour
	{
		public Vector3 center;
		public Vector3 size;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Gives the point in the camera's local space with no projection, unlike Unity, which
		/// returns pixel coordinates.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return transform.InverseTransformPoint(position); }
	}

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public float scaleFactor = 1f;
	}

	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();

		public static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		static Object Load(string path, Type type)
		{
			string key = type.Name + ":" + path;
			Object asset;
			if (loaded.TryGetValue(key, out asset)) return asset;
			string file = Path.Combine(Folder, path);
			// Only prefabs, .txt or .json text and .png textures are found; a request for any
			// other type, such as Sprite, gives null here, where Unity can load other asset types
			// from Resources.
			if (type.IsAssignableFrom(typeof(GameObject)) && File.Exists(file + ".prefab"))
				asset = LoadPrefabFile(file + ".prefab");
			else if (type.IsAssignableFrom(typeof(TextAsset)) && (File.Exists(file + ".txt") || File.Exists(file + ".json")))
				asset = new TextAsset { text = File.ReadAllText(File.Exists(file + ".txt") ? file + ".txt" : file + ".json") };
			else if (type.IsAssignableFrom(typeof(Texture2D)) && File.Exists(file + ".png"))
				asset = LoadPng(file + ".png");
			if (asset != null) asset.name = Path.GetFileName(path);
			loaded[key] = asset;
			return asset;
		}

		static Texture2D LoadPng(string file)
		{
			byte[] head = new byte[24];
			using (FileStream s = File.OpenRead(file)) s.ReadExactly(head, 0, 24);
			// Only the size is read from the PNG header, so no pixels are loaded and GetPixel
			// gives clear for the whole texture, unlike Unity, which loads the image.
			return new Texture2D(BigEndian(head, 16), BigEndian(head, 20));
		}
		static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }

		/// <summary>
		/// Stand-in only: builds a prefab asset from a file of the prefab text format. The asset
		/// lives outside the scene; Instantiate brings a copy to life.
		/// </summary>
		public static GameObject LoadPrefabFile(string file)
		{
			bool was = Engine.buildingAsset;
			Engine.buildingAsset = true;
			try
			{
				List<GameObject> stack = new List<GameObject>();
				List<KeyValuePair<Component[], string>> settings = new List<KeyValuePair<Component[], string>>();
				foreach (string raw in File.ReadAllLines(file))
				{
					string trimmed = raw.Trim();
					if (trimmed.Length == 0 || trimmed.StartsWith("#")) continue;
					int level = (raw.Length - raw.TrimStart(' ').Length) / 2;
					string content = raw.Substring(level * 2);
					int colon = content.IndexOf(':');
					GameObject go = new GameObject(colon < 0 ? content : content.Substring(0, colon));
					stack.RemoveRange(level, stack.Count - level);
					if (level > 0) go.transform.SetParent(stack[level - 1].transform, false);
					stack.Add(go);
					List<Component> components = new List<Component>();
					List<string> fields = new List<string>();
					foreach (string token in (colon < 0 ? "" : content.Substring(colon + 1)).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
					{
						if (token == "inactive") go.m_active = false;
						else if (token.Contains("=")) fields.Add(token);
						else components.Add(go.AddComponent(FindType(token)));
					}
					components.Add(go.transform);
					foreach (string field in fields)
						settings.Add(new KeyValuePair<Component[], string>(components.ToArray(), field));
				}
				GameObject root = stack[0];
				foreach (KeyValuePair<Component[], string> setting in settings)
					Apply(root, setting.Key, setting.Value, file);
				return root;
			}
			finally
			{
				Engine.buildingAsset = was;
			}
		}

		static Type FindType(string name)
		{
			Type type;
			if (types.TryGetValue(name, out type)) return type;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in SafeTypes(assembly))
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) type = t;
			if (type == null) throw new ArgumentException("Unknown component type " + name);
			return types[name] = type;
		}
		static Type[] SafeTypes(Assembly assembly)
		{
			try { return assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { return Array.FindAll(e.Types, t => t != null); }
		}

		static void Apply(GameObject root, Component[] components, string setting, string file)
		{
			int eq = setting.IndexOf('=');
			string name = setting.Substring(0, eq), value = setting.Substring(eq + 1);
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (Component c in components)
			{
				for (Type t = c.GetType(); t != null; t = t.BaseType)
				{
					FieldInfo f = t.GetField(name, flags | BindingFlags.DeclaredOnly);
					if (f != null) { f.SetValue(c, Convert(root, value, f.FieldType)); return; }
					PropertyInfo p = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
					if (p != null && p.CanWrite) { p.SetValue(c, Convert(root, value, p.PropertyType)); return; }
				}
			}
			throw new ArgumentException(file + ": no field " + name + " on " + components[components.Length - 1].name);
		}

		static object Convert(GameObject root, string value, Type type)
		{
			if (value.StartsWith("@"))
			{
				Transform t = value.Length == 1 ? root.transform : root.transform.Find(value.Substring(1));
				if (t == null) throw new ArgumentException("No object " + value + " in " + root.name);
				return type == typeof(GameObject) ? (object)t.gameObject : t.GetComponent(type);
			}
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type == typeof(Vector3) || type == typeof(Vector2))
			{
				float[] v = Array.ConvertAll(value.Split(','), s => float.Parse(s, CultureInfo.InvariantCulture));
				Vector3 vector = new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
				return type == typeof(Vector3) ? (object)vector : (Vector2)vector;
			}
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
