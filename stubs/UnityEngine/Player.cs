// Stand-in for the Unity player (UnityEngine): simulated time advanced by PlayerLoop.Run, the log,
// the application paths, scene loading and the iOS local-notification service.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	/// <summary>Stand-in only: runs frames of 1/30 s; the only way game time passes.</summary>
	public static class PlayerLoop
	{
		public const float FrameTime = 1f / 30f;
		public static event Action FrameEnded;

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
			for (int i = 0; i < frames; i++)
			{
				Time.deltaTime = FrameTime;
				Time.time += FrameTime;
				Time.realtimeSinceStartup += FrameTime;
				Engine.Frame();
				if (FrameEnded != null) FrameEnded();
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		/// <summary>The folder named by PERSISTENT_DATA_PATH, else one under the local app data.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "StrategyGame");
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public GameObject[] GetRootGameObjects()
		{
			return Engine.Objects().Where(go => go.transform.parent == null);
		}
	}

	public static class SceneManager
	{
		static string active = string.Empty;
		public static Scene GetActiveScene() { return new Scene { name = active }; }

		/// <summary>Destroys every root object not kept by DontDestroyOnLoad; scenes themselves are not written.</summary>
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject go in GetActiveScene().GetRootGameObjects())
				if (!go.keep) Object.Destroy(go);
			active = sceneName;
			Debug.Log("[Scene] " + sceneName);
		}
	}

	static class Extensions
	{
		public static GameObject[] Where(this GameObject[] all, Predicate<GameObject> match) { return Array.FindAll(all, match); }
	}
}

namespace UnityEngine.iOS
{
	public enum CalendarUnit { Day = 16 }

	public class LocalNotification
	{
		public string alertBody;
		public DateTime fireDate;
		public CalendarUnit repeatInterval;
	}

	/// <summary>Stand-in for the device's notification service: keeps the schedule in memory.</summary>
	public static class NotificationServices
	{
		static List<LocalNotification> scheduled = new List<LocalNotification>();
		public static LocalNotification[] scheduledLocalNotifications { get { return scheduled.ToArray(); } }
		public static void ScheduleLocalNotification(LocalNotification notification)
		{
			scheduled.Add(notification);
			Debug.Log("[Notification] scheduled \"" + notification.alertBody + "\" at " + notification.fireDate.ToString("HH:mm") + " repeat " + notification.repeatInterval);
		}
		public static void CancelAllLocalNotifications()
		{
			scheduled.Clear();
			Debug.Log("[Notification] all cancelled");
		}
	}
}
