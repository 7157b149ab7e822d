// A plain stand-in for the Unity engine's built-in components. Nothing is drawn or heard: a sprite
// and a collider are a 1 x 1 square scaled by localScale, a sound prints its object's name.
using System;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Color color = new Color (1, 1, 1, 1);
		public Sprite sprite;
		public int sortingOrder;

		public Bounds bounds { get { return new Bounds (transform.position, transform.localScale); } }
	}

	public class BoxCollider2D : Behaviour
	{
		public Bounds bounds { get { return new Bounds (transform.position, transform.localScale); } }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			Console.WriteLine ("sound: " + gameObject.name);
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
	}

	/// <summary>
	/// The host gives world points, so a screen point is already one.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera ();
		public float aspect;

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return position;
		}
	}
}
