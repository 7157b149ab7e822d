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
