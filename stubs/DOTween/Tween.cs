// A small working replacement for the DG.Tweening library: linear tweens of a transform's position,
// scale and rotation, advanced by game time each frame by the engine stand-in (Host.Frame).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback ();

	public class Tween
	{
		internal static List<Tween> all = new List<Tween> ();
		internal Transform target;
		internal bool paused;
		float duration, elapsed;
		int loops = 1, done;
		Action<float> apply;
		TweenCallback onComplete;

		internal Tween (Transform target, float duration, Action<float> apply)
		{
			this.target = target;
			this.duration = duration;
			this.apply = apply;
			all.Add (this);
		}

		/// <summary>
		/// -1 restarts from the start value without end; n plays n times.
		/// </summary>
		public Tween SetLoops (int loops)
		{
			this.loops = loops;
			return this;
		}

		/// <summary>
		/// Runs once when the tween ends; an endless tween never does.
		/// </summary>
		public Tween OnComplete (TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		void Complete ()
		{
			all.Remove (this);
			apply (1);
			if (onComplete != null)
				onComplete ();
		}

		internal static void Advance (float deltaTime)
		{
			foreach (Tween tween in all.ToArray ()) {
				if (!all.Contains (tween) || tween.paused)
					continue;
				if (tween.target.gameObject.destroyed) {
					all.Remove (tween);
					continue;
				}
				tween.elapsed += deltaTime;
				// Progress is applied linearly here; DOTween's default ease is OutQuad, so its
				// tweens start faster than these.
				if (tween.elapsed < tween.duration)
					tween.apply (tween.elapsed / tween.duration);
				else if (tween.loops < 0 || ++tween.done < tween.loops) {
					tween.elapsed -= tween.duration;
					tween.apply (tween.elapsed / tween.duration);
				} else
					tween.Complete ();
			}
		}

		internal static void Kill (Transform target, bool complete)
		{
			foreach (Tween tween in all.FindAll (t => t.target == target)) {
				all.Remove (tween);
				if (complete)
					tween.apply (1);
			}
		}
	}

	public static class ShortcutExtensions
	{
		static Vector3 Lerp (Vector3 from, Vector3 to, float t)
		{
			return from + (to - from) * t;
		}

		/// <summary>
		/// Height of a jump at t: `jumps` arcs `power` high, landing on the end.
		/// </summary>
		static Vector3 Arc (float power, int jumps, float t)
		{
			float s = t * jumps % 1;
			return new Vector3 (0, power * 4 * s * (1 - s), 0);
		}

		public static Tween DOScale (this Transform target, float endValue, float duration)
		{
			Vector3 from = target.localScale;
			return new Tween (target, duration, t => target.localScale = Lerp (from, new Vector3 (endValue, endValue, endValue), t));
		}

		public static Tween DOMove (this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.position;
			return new Tween (target, duration, t => target.position = Lerp (from, endValue, t));
		}

		static Vector3 WithX (Vector3 position, float x)
		{
			position.x = x;
			return position;
		}

		static Vector3 WithY (Vector3 position, float y)
		{
			position.y = y;
			return position;
		}

		public static Tween DOMoveX (this Transform target, float endValue, float duration)
		{
			float from = target.position.x;
			return new Tween (target, duration, t => target.position = WithX (target.position, from + (endValue - from) * t));
		}

		public static Tween DOMoveY (this Transform target, float endValue, float duration)
		{
			float from = target.position.y;
			return new Tween (target, duration, t => target.position = WithY (target.position, from + (endValue - from) * t));
		}

		public static Tween DOLocalMove (this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.localPosition;
			return new Tween (target, duration, t => target.localPosition = Lerp (from, endValue, t));
		}

		public static Tween DOLocalMoveX (this Transform target, float endValue, float duration)
		{
			float from = target.localPosition.x;
			return new Tween (target, duration, t => target.localPosition = WithX (target.localPosition, from + (endValue - from) * t));
		}

		/// <summary>
		/// Turns each angle the short way round to the Euler angles given.
		/// </summary>
		public static Tween DORotate (this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.rotation.eulerAngles;
			Vector3 turn = new Vector3 (Turn (from.x, endValue.x), Turn (from.y, endValue.y), Turn (from.z, endValue.z));
			return new Tween (target, duration, t => {
				Vector3 angles = from + turn * t;
				target.rotation = Quaternion.Euler (angles.x, angles.y, angles.z);
			});
		}

		static float Turn (float from, float to)
		{
			return ((to - from) % 360 + 540) % 360 - 180;
		}

		public static Tween DOJump (this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			Vector3 from = target.position;
			return new Tween (target, duration, t => target.position = Lerp (from, endValue, t) + Arc (jumpPower, numJumps, t));
		}

		public static Tween DOLocalJump (this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			Vector3 from = target.localPosition;
			return new Tween (target, duration, t => target.localPosition = Lerp (from, endValue, t) + Arc (jumpPower, numJumps, t));
		}

		/// <summary>
		/// Drops the transform's tweens; with complete, each first jumps to its end.
		/// </summary>
		public static void DOKill (this Transform target, bool complete = false)
		{
			Tween.Kill (target, complete);
		}

		public static void DOPause (this Transform target)
		{
			foreach (Tween tween in Tween.all.FindAll (t => t.target == target))
				tween.paused = true;
		}
	}
}
