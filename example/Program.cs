// The start: does the Unity player's part for the Index scene (builds UI Root with its camera and
// IndexMain, runs frames) and lets a person play through typed commands. See README.md.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Pomelo.DotNetClient;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Shell
{
	public static GameObject root;

	/// <summary>Loads the Index scene as the player would once the download and login stages are done.</summary>
	public static void Boot()
	{
		// IndexMain connects using GlobalTools.GameIP and GamePort, so they are set here before
		// the scene loads.
		GlobalTools.isUpToDate = true;
		GlobalTools.GameIP = "127.0.0.1";
		GlobalTools.GamePort = 3010;
		// Prints every outgoing request, so a person sees what each command sent to the server.
		PomeloClient.RequestSent += (route, json) => Console.WriteLine("-> " + route + " " + json);
		LoadIndex();
	}

	/// <summary>The Index scene: UI Root with its camera and IndexMain.</summary>
	public static void LoadIndex()
	{
		SceneManager.LoadScene(GlobalTools.IndexStage);
		root = new GameObject("UI Root");
		root.AddComponent<UIRoot>();
		GameObject camera = new GameObject("Camera");
		camera.transform.parent = root.transform;
		camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();
		root.AddComponent<IndexMain>();
		// Runs one frame time before the first command is read.
		PlayerLoop.Run(PlayerLoop.FrameTime);
	}

	public static void Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null) Execute(line);
	}

	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(' ');
		// The line after its first word. For example, "tap Panel/Ok btn" gives words[0] "tap" and
		// rest "Panel/Ok btn".
		string rest = line.Trim().Substring(words[0].Length).Trim();
		try
		{
			switch (words[0])
			{
				// A blank line, or one whose first word is exactly "#", does nothing, and no frame
				// runs for it.
				case "": case "#": return;
				case "tap": Tap(Find(rest)); break;
				case "type":
					int textAt;
					// The longest run of words that names an object is taken as the path, and the
					// remaining words are the text. For example, with "type Login/Name box hi
					// there", if "Login/Name box" resolves, the value is "hi there".
					UIInput input = Find(words, out textAt).GetComponent<UIInput>();
					input.value = string.Join(" ", words, textAt, words.Length - textAt);
					input.Submit();
					break;
				// The last two words are dx and dy, and the words between them form the path. With
				// fewer than three words the Join count is negative and throws, and the catch
				// below reports it.
				case "drag": Drag(Find(string.Join(" ", words, 1, words.Length - 3)), Number(words[words.Length - 2]), Number(words[words.Length - 1])); break;
				case "wait": PlayerLoop.Run(Number(rest)); break;
				case "send":
					int methodAt;
					GameObject target = Find(words, out methodAt);
					int number;
					// The word after the method is passed as an int when it parses as one,
					// otherwise as a string. With no word, null is passed.
					object arg = words.Length <= methodAt + 1 ? null : int.TryParse(words[methodAt + 1], out number) ? (object)number : words[methodAt + 1];
					target.SendMessage(words[methodAt], arg);
					break;
				case "open": Open(rest); break;
				case "server":
					// Hands the client a message as if the server had sent it: the route, then the
					// rest of the line as JSON.
					PomeloClient.Deliver(words[1], rest.Substring(words[1].Length).Trim());
					break;
				case "show": Show(rest.Length == 0 ? null : Find(rest)); break;
				// An unknown command returns without running a frame.
				default: Console.WriteLine("unknown command " + words[0]); return;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
		}
		// One frame runs after every command, even one that failed, so its effects show before the
		// next line.
		PlayerLoop.Run(PlayerLoop.FrameTime);
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>An object by its path from a root, or from UI Root; inactive ones too.</summary>
	public static GameObject Find(string path)
	{
		GameObject go = Resolve(path);
		if (go == null) throw new ArgumentException("no object " + path);
		return go;
	}

	/// <summary>
	/// The path is tried as given first, then under UI Root, so the prefix can be left off.
	/// </summary>
	static GameObject Resolve(string path) { return Lookup(path) ?? Lookup("UI Root/" + path); }

	static GameObject Lookup(string path)
	{
		// Only the first segment names a root, and the rest goes to Transform.Find. Roots that
		// share that name are tried in turn.
		string[] parts = path.Split(new[] { '/' }, 2);
		foreach (GameObject go in SceneManager.GetActiveScene().GetRootGameObjects())
		{
			if (go.name != parts[0]) continue;
			if (parts.Length == 1) return go;
			Transform t = go.transform.Find(parts[1]);
			if (t != null) return t.gameObject;
		}
		return null;
	}

	/// <summary>The object named by the longest run of words from the second; next is the word after it.</summary>
	static GameObject Find(string[] words, out int next)
	{
		// Tries the longest run first, so a name containing spaces wins over a shorter name that
		// is its prefix. The last try is the single second word.
		for (next = words.Length; next > 1; next--)
		{
			GameObject go = Resolve(string.Join(" ", words, 1, next - 1));
			if (go != null) return go;
		}
		throw new ArgumentException("no object in " + string.Join(" ", words));
	}

	/// <summary>NGUI's rule: only an active object with an enabled collider takes a tap.</summary>
	public static void Tap(GameObject go)
	{
		BoxCollider box = go.GetComponent<BoxCollider>();
		// Checked before any message, so a hidden object or one without a collider is reported and
		// gets nothing.
		if (!go.activeInHierarchy || box == null || !box.enabled)
		{
			Console.WriteLine("can't tap " + go.name);
			return;
		}
		UICamera.Notify(go, "OnPress", true);
		// The press is held for 0.1 s before release and click.
		PlayerLoop.Run(0.1f);
		UICamera.Notify(go, "OnPress", false);
		UICamera.Notify(go, "OnClick", null);
	}

	static void Drag(GameObject go, float dx, float dy)
	{
		const int steps = 6;
		UICamera.Notify(go, "OnPress", true);
		UICamera.Notify(go, "OnDragStart", null);
		for (int i = 0; i < steps; i++)
		{
			// The delta is split over six frames. For example, dx 60 gives six OnDrag steps of 10.
			UICamera.Notify(go, "OnDrag", new Vector2(dx / steps, dy / steps));
			PlayerLoop.Run(PlayerLoop.FrameTime);
		}
		UICamera.Notify(go, "OnDragEnd", null);
		UICamera.Notify(go, "OnPress", false);
	}

	static void Open(string name)
	{
		// A .prefab path is read from disk only when that file exists; any other name goes to
		// Resources.Load.
		bool file = name.EndsWith(".prefab") && File.Exists(name);
		GameObject prefab = file ? Resources.LoadPrefabFile(name) : Resources.Load<GameObject>(name);
		if (prefab == null) throw new ArgumentException("no prefab " + name);
		GameObject go = NGUITools.AddChild(root, prefab);
		// Named after the prefab so later commands find it as UI Root/<prefab name>.
		go.name = prefab.name;
		Console.WriteLine("opened UI Root/" + go.name);
	}

	public static void Show(GameObject go)
	{
		StringBuilder text = new StringBuilder();
		if (go != null) Describe(go, 0, text);
		else foreach (GameObject r in SceneManager.GetActiveScene().GetRootGameObjects()) Describe(r, 0, text);
		Console.Write(text);
	}

	static void Describe(GameObject go, int level, StringBuilder text)
	{
		// An inactive object is left out together with its whole subtree.
		if (!go.activeSelf) return;
		text.Append(' ', level * 2).Append(go.name);
		UILabel label = go.GetComponent<UILabel>();
		// Newlines are escaped so each object stays on one line.
		if (label != null) text.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null && sprite.spriteName.Length > 0) text.Append(" [").Append(sprite.spriteName).Append(']');
		UI2DSprite sprite2D = go.GetComponent<UI2DSprite>();
		if (sprite2D != null && sprite2D.sprite2D != null) text.Append(" [").Append(sprite2D.sprite2D.name).Append(']');
		UIToggle toggle = go.GetComponent<UIToggle>();
		if (toggle != null) text.Append(toggle.value ? " (on)" : " (off)");
		UISlider slider = go.GetComponent<UISlider>();
		if (slider != null) text.Append(" <").Append(slider.value.ToString("0.00", CultureInfo.InvariantCulture)).Append('>');
		UIInput input = go.GetComponent<UIInput>();
		if (input != null) text.Append(" {").Append(input.value).Append('}');
		text.AppendLine();
		for (int i = 0; i < go.transform.childCount; i++) Describe(go.transform.GetChild(i).gameObject, level + 1, text);
	}
}
