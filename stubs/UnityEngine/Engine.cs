// A plain stand-in for the Unity engine's static services: input, time, logging, the application
// and scene loading. Input and the clock are driven by Host.
using System;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool down, up, escape;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetKey (KeyCode key) { return key == KeyCode.Escape && escape; }
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 60; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Host.QuitAsked = true;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open url: " + url);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	/// <summary>
	/// A load is remembered; the scene changes at the end of the frame (see Host).
	/// </summary>
	public static class SceneManager
	{
		public static void LoadScene (string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			Host.Ask (sceneName, -1);
		}

		public static void LoadScene (int sceneBuildIndex)
		{
			Host.Ask (null, sceneBuildIndex);
		}
	}
}
