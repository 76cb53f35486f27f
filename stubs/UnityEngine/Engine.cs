// Stand-in for the Unity engine (not Unity's code): Time, Application, Debug, the immediate-mode
// GUI (its labels are recorded for the host) and the attributes the scripts use.
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>A frame is a fixed 0.02 s step times timeScale.</summary>
	public static class Time
	{
		const float Step = 0.02f;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = Step;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		/// <summary>The unscaled clock.</summary>
		public static float realtimeSinceStartup { get; private set; }

		internal static void Advance()
		{
			deltaTime = Step * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			realtimeSinceStartup += Step;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			deltaTime = time = timeSinceLevelLoad = realtimeSinceStartup = 0f;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>Carried out after the current frame.</summary>
		public static void LoadLevel(int index) { Player.RequestLoad(index); }
		public static void LoadLevel(string name) { Player.RequestLoad(Player.SceneIndex(name)); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); }

		/// <summary>The folder in PERSISTENT_DATA_PATH, else one under the user's local application data; created when missing.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn");
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class GUISkin : Object { }
	public class GUIStyle { }

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	/// <summary>Layout calls are accepted; each Label records its text, or a texture's name, for the frame.</summary>
	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void Label(string text) { Player.labels.Add(text); }
		public static void Label(string text, GUIStyle style) { Player.labels.Add(text); }
		public static void Label(Texture image) { Player.labels.Add(image ? image.name : ""); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
