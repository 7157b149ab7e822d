// The host's side of the engine stand-in: what the engine's player would do. It runs frames, sets
// the pointer and the back key, switches scenes and resets everything. Nothing in src/ calls it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static HashSet<string> made = new HashSet<string> ();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		internal static List<Due> pending = new List<Due> ();
		static int frame;
		static bool loadAsked;

		/// <summary>
		/// Called after a load has emptied the scene, with the name or the build index asked for;
		/// it sets up that scene.
		/// </summary>
		public static Action<string, int> SceneSetup;
		public static string AskedScene { get; private set; }
		public static int AskedIndex { get; private set; } = -1;
		public static bool QuitAsked { get; internal set; }

		static float now { get { return frame / 60f; } }

		internal class Due
		{
			internal MonoBehaviour script;
			internal string method;
			internal IEnumerator routine;
			internal float time = now;
			internal int frame = Host.frame;

			internal Due (MonoBehaviour script, string method, IEnumerator routine, float delay)
			{
				this.script = script;
				this.method = method;
				this.routine = routine;
				time += delay;
			}
		}

		internal static void Resume (IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				pending.Add (new Due (null, null, routine, wait == null ? 0 : wait.seconds));
			}
		}

		internal static void Ask (string sceneName, int sceneBuildIndex)
		{
			AskedScene = sceneName;
			AskedIndex = sceneBuildIndex;
			loadAsked = true;
		}

		static void Empty ()
		{
			objects.Clear ();
			made.Clear ();
			scripts.Clear ();
			pending.Clear ();
			DG.Tweening.Tween.all.Clear ();
		}

		public static void Reset ()
		{
			Empty ();
			SceneSetup = null;
			AskedScene = null;
			AskedIndex = -1;
			QuitAsked = loadAsked = false;
			frame = 0;
			Input.mousePosition = new Vector3 ();
			Input.down = Input.up = Input.escape = false;
		}

		/// <summary>
		/// One frame: Start and Update of each script, then due invokes and coroutines, then the
		/// tweens; a scene load asked for during the frame happens at its end.
		/// </summary>
		public static void Frame ()
		{
			foreach (MonoBehaviour script in scripts.ToArray ()) {
				if (!script.enabled || !script.gameObject.activeSelf || script.gameObject.destroyed)
					continue;
				if (!script.started) {
					script.started = true;
					script.Call ("Start");
				}
				script.Call ("Update");
			}
			foreach (Due due in pending.ToArray ()) {
				if (due.frame < frame && due.time <= now + 0.0001f) {
					pending.Remove (due);
					if (due.routine != null)
						Resume (due.routine);
					else
						due.script.Call (due.method);
				}
			}
			DG.Tweening.Tween.Advance (Time.deltaTime);
			frame++;
			Input.down = Input.up = Input.escape = false;
			if (loadAsked) {
				loadAsked = false;
				Empty ();
				if (SceneSetup != null)
					SceneSetup (AskedScene, AskedIndex);
			}
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds * 60); i++)
				Frame ();
		}

		public static void Press (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.down = true;
			Frame ();
		}

		/// <summary>
		/// Moves the pointer in a straight line, a step each frame, over the given seconds.
		/// </summary>
		public static void MoveTo (float x, float y, float seconds)
		{
			Vector3 from = Input.mousePosition;
			int steps = Math.Max (1, (int)Math.Round (seconds * 60));
			for (int i = 1; i <= steps; i++) {
				Input.mousePosition = from + (new Vector3 (x, y, 0) - from) * ((float)i / steps);
				Frame ();
			}
		}

		public static void Release ()
		{
			Input.up = true;
			Frame ();
		}

		public static void Tap (float x, float y)
		{
			Press (x, y);
			Release ();
		}

		public static void Drag (float x1, float y1, float x2, float y2, float seconds = 1)
		{
			Press (x1, y1);
			MoveTo (x2, y2, seconds);
			Release ();
		}

		/// <summary>
		/// The device's back key, held for one frame.
		/// </summary>
		public static void Back ()
		{
			Input.escape = true;
			Frame ();
		}
	}
}
