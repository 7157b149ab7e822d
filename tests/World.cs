using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The scene data a test sets, as the engine's scene file would, and what it reads back.
/// </summary>
static class World
{
	public static void Reset ()
	{
		Host.Reset ();
		SelectionScene.level = 1;
		LoadingScene.SceneNumber = 0;
	}

	public static GameObject Put (string name, float x, float y, string tag = "Untagged")
	{
		GameObject gameObject = GameObject.Find (name);
		gameObject.transform.position = new Vector3 (x, y, 0);
		gameObject.tag = tag;
		return gameObject;
	}

	/// <summary>
	/// prefix1 to prefixN in a row, dx apart.
	/// </summary>
	public static void Row (string prefix, int count, float x, float dx, float y, string tag = "Untagged")
	{
		for (int i = 0; i < count; i++)
			Put (prefix + (i + 1), x + dx * i, y, tag);
	}

	public static void Gone (string prefix, int count)
	{
		for (int i = 1; i <= count; i++)
			Assert.Null (GameObject.Find (prefix + i));
	}

	public static void Faded (string prefix, int count)
	{
		for (int i = 1; i <= count; i++)
			Assert.True (Alpha (prefix + i) <= 0, prefix + i);
	}

	public static void Hide (string name)
	{
		GameObject.Find (name).GetComponent<SpriteRenderer> ().enabled = false;
	}

	public static Vector3 At (string name)
	{
		return GameObject.Find (name).transform.position;
	}

	public static bool Shown (string name)
	{
		return GameObject.Find (name).GetComponent<SpriteRenderer> ().enabled;
	}

	public static float Turned (string name)
	{
		return GameObject.Find (name).transform.rotation.eulerAngles.z;
	}

	public static float Alpha (string name)
	{
		return GameObject.Find (name).GetComponent<SpriteRenderer> ().color.a;
	}

	public static void Near (float x, float y, Vector3 position)
	{
		Assert.InRange (position.x, x - 0.01f, x + 0.01f);
		Assert.InRange (position.y, y - 0.01f, y + 0.01f);
	}

	/// <summary>
	/// Adds the room's script, its next button at (0, -7), and runs its first frame: the hint hand
	/// and the next button start hidden.
	/// </summary>
	public static T Open<T> () where T : MonoBehaviour, new()
	{
		Put ("nextButton", 0, -7);
		T room = new GameObject (typeof (T).Name).AddComponent<T> ();
		Host.Frame ();
		Assert.False (Shown ("hand"));
		Assert.False (Shown ("nextButton"));
		return room;
	}

	/// <summary>
	/// The trash ITT1 to ITTn in a row at y 3, the bin at (5, -2) and the hint hand beside it.
	/// </summary>
	public static void Bin (int count)
	{
		Row ("ITT", count, -6, 1.5f, 3, "itemToTrash");
		Put ("dustbin", 5, -2);
		Put ("hand", 5, -1.09f);
	}

	/// <summary>
	/// The trash stage: each piece dragged onto the bin, where it lands and goes; then the bin goes.
	/// </summary>
	public static void Trash (int count)
	{
		for (int i = 0; i < count; i++) {
			Host.Drag (-6 + 1.5f * i, 3, 5, -2);
			Host.Run (1.1f);
		}
		Gone ("ITT", count);
		Host.Run (2.1f);
		Assert.Null (GameObject.Find ("dustbin"));
	}

	/// <summary>
	/// A tap on the shown next button goes back to the selection through the loading screen.
	/// </summary>
	public static void Next (int level)
	{
		Assert.True (Shown ("nextButton"));
		Host.Tap (0, -7);
		Assert.Equal (level, SelectionScene.level);
		Assert.Equal (1, LoadingScene.SceneNumber);
		Assert.Equal ("LoadingScene", Host.AskedScene);
	}

	/// <summary>
	/// Presses on a tool, holds it over each spot in turn for the given seconds, then lets go.
	/// </summary>
	public static void Rub (string tool, float seconds, params float[] spots)
	{
		Vector3 start = At (tool);
		Host.Press (start.x, start.y);
		for (int i = 0; i < spots.Length; i += 2) {
			Host.MoveTo (spots [i], spots [i + 1], 0.2f);
			Host.Run (seconds);
		}
		Host.Release ();
	}

	/// <summary>
	/// Everything the game prints while the action runs.
	/// </summary>
	public static string Printed (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}
}
