// A plain stand-in for the Unity engine: named objects in one scene, their components and their
// transforms. A script component runs once AddComponent has added it (see Host).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Takes a GameObject out of the scene at once; its tweens are dropped with it.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null) {
				gameObject.destroyed = true;
				Host.objects.Remove (gameObject);
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool destroyed;
		bool active = true;
		Dictionary<Type, Component> components = new Dictionary<Type, Component> ();

		public GameObject (string name)
		{
			this.name = name;
			Host.objects.Add (this);
			Host.made.Add (name);
			transform = AddComponent<Transform> ();
		}

		public bool activeSelf { get { return active; } }

		public void SetActive (bool value)
		{
			active = value;
		}

		/// <summary>
		/// The active object of that name. As the scene file would hold every object the scripts
		/// look up, a name the scene has not made yet is made now; a destroyed or inactive one is
		/// not found.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject gameObject in Host.objects) {
				if (gameObject.name == name && gameObject.active)
					return gameObject;
			}
			return Host.made.Contains (name) ? null : new GameObject (name);
		}

		/// <summary>
		/// The engine's own components are there on every object; a script only once added.
		/// </summary>
		public T GetComponent<T> () where T : Component, new()
		{
			Component component;
			if (components.TryGetValue (typeof (T), out component))
				return (T)component;
			return typeof (MonoBehaviour).IsAssignableFrom (typeof (T)) ? null : AddComponent<T> ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components [typeof (T)] = component;
			if (component is MonoBehaviour)
				Host.scripts.Add (component as MonoBehaviour);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Host.pending.Add (new Host.Due (this, methodName, null, time));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Host.Resume (routine);
		}

		internal void Call (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				((Action)Delegate.CreateDelegate (typeof (Action), this, method)) ();
		}
	}

	/// <summary>
	/// position is localPosition offset by the parent's position; setting parent keeps the world
	/// position, as in the engine.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);
		public Quaternion rotation { get; set; }
		Transform parentTransform;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}
	}
}
