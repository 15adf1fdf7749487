using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One game session for all tests, driven through the shell's commands as a player would.
/// </summary>
static class Session
{
	public const string Role = "server Role.info {\"data\":{\"uid\":\"u1\",\"role_name\":\"Ann\",\"level\":6,\"server_day\":10,\"server_time\":1000,\"local_time\":1000,\"rename_num\":0,\"league_id\":1,\"league_change\":0,\"union_id\":\"g1\"}}";
	static bool started;

	/// <summary>Runs the commands and gives what the game printed meanwhile.</summary>
	public static string Run(params string[] commands)
	{
		return Do(delegate { foreach (string command in commands) Shell.Execute(command); });
	}

	/// <summary>Runs the action in the session and gives what the game printed meanwhile.</summary>
	public static string Do(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			if (!started)
			{
				started = true;
				Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("game-tests").FullName);
				Shell.Boot();
			}
			else if (Shell.root == null)
			{
				Restart();
			}
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>Back on the home screen with the standard role and no dialog open.</summary>
	public static string Home(params string[] commands)
	{
		Run(Role, "send UI Root showIndexPanel");
		foreach (string name in new[] { "DialogManager", "DiamondsDialogManager", "GuideManager" }) Find(name).SetActive(false);
		return Run(commands);
	}

	/// <summary>A new start of the Index scene, as after the login stage.</summary>
	public static void Restart()
	{
		// The managers under UI Root go with the scene; their cached references must go too.
		foreach (string field in new[] { "_dialog", "_diamondDialog", "_tip" })
			typeof(BaseMonoBehaviour).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Shell.LoadIndex();
	}

	public static GameObject Find(string path) { return Shell.Find(path); }
	public static T Get<T>(string path) { return Shell.Find(path).GetComponent<T>(); }
	public static string Text(string path) { return Get<UILabel>(path).text; }
	public static bool Shown(string path) { return Shell.Find(path).activeInHierarchy; }
	public static DataManager Data { get { return UnitySingleton<DataManager>.Instance; } }
}
