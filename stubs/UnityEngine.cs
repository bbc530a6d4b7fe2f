// Stand-in for the Unity engine, with MonoBehaviour.RunFrame for a frame of the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static List<GameObject> scene = new ();
		internal bool destroyed;

		public static bool operator == (Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => o != null;

		public static T FindObjectOfType<T> () where T : Object => FindObjectsOfType<T> ().FirstOrDefault ();
		/// <summary>
		/// Unlike Unity, this also returns components of inactive objects.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object => scene.SelectMany (g => g.components).OfType<T> ().ToArray ();
		public static void print (object message) => Console.WriteLine (message);

		/// <summary>
		/// The rotation argument is ignored here, whereas Unity gives the copy that rotation.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.components = original.components.Select (c => (Component)c.MemberwiseClone ()).ToList ();
			copy.components.ForEach (c => c.gameObject = copy);
			copy.transform.position = position;
			copy.components.ToList ().ForEach (c => c.Call ("Awake"));
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new ();
		public string name;
		public bool activeSelf = true;
		public Transform transform => GetComponent<Transform> ();
		public GameObject gameObject => this;

		// A prefab is not in the scene.
		public GameObject (string name = "", bool prefab = false)
		{
			this.name = name;
			if (!prefab)
				scene.Add (this);
			AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			if (scene.Contains (this))
				component.Call ("Awake");
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public void SetActive (bool value) => activeSelf = value;
		public void SendMessage (string methodName, SendMessageOptions options) => components.ToList ().ForEach (c => c.Call (methodName));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		// No hierarchy: this object's own components.
		public T[] GetComponentsInChildren<T> () => gameObject.components.OfType<T> ().ToArray ();
		public void SendMessage (string methodName, SendMessageOptions options) => gameObject.SendMessage (methodName, options);

		internal object Call (string methodName, params object[] args) =>
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal static List<(MonoBehaviour owner, string name, IEnumerator routine, float wait)> pending = new ();
		bool started;

		public void Invoke (string methodName, float time) => Run (null, InvokeLater (methodName, time));
		public void StartCoroutine (string methodName, object value) => Run (methodName, (IEnumerator)Call (methodName, value));
		public void StopCoroutine (string methodName) => pending.RemoveAll (p => p.owner == this && p.name == methodName);

		IEnumerator InvokeLater (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Call (methodName);
		}

		void Run (string name, IEnumerator routine)
		{
			if (routine.MoveNext ())
				pending.Add ((this, name, routine, (routine.Current as WaitForSeconds)?.seconds ?? 0));
		}

		public static void RunFrame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			MonoBehaviour[] behaviours = FindObjectsOfType<MonoBehaviour> ();
			foreach (MonoBehaviour b in behaviours.Where (b => !b.started)) {
				b.started = true;
				b.Call ("Start");
			}
			// Update runs here on disabled behaviours and on inactive objects, which Unity skips.
			foreach (MonoBehaviour b in behaviours.Where (b => b))
				b.Call ("Update");
			foreach (var p in pending.ToArray ())
				if (pending.Remove (p))
					if (p.wait > Time.deltaTime)
						pending.Add (p with { wait = p.wait - Time.deltaTime });
					else
						p.owner.Run (p.name, p.routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion { }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		/// <summary>
		/// Always +z here; in Unity it turns with the rotation.
		/// </summary>
		public Vector3 forward => new Vector3 (0, 0, 1);
	}

	public enum ForceMode { VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>
		/// Adds the force in world axes; Unity applies a relative force in the body's local axes.
		/// </summary>
		public void AddRelativeForce (Vector3 force, ForceMode mode) => velocity += force;
	}

	public class Flare : Object { }
	public class Light : Behaviour { public Flare flare; }
	public class Camera : Behaviour { }
	public class FlareLayer : Behaviour { }
	public enum SendMessageOptions { DontRequireReceiver }
	public static class AudioListener { public static bool pause; }
	public static class Time { public static float timeScale = 1, deltaTime; }

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only; Unity's PlayerPrefs persist between runs.
		/// </summary>
		static Dictionary<string, int> ints = new ();
		public static int GetInt (string key, int defaultValue = 0) => ints.GetValueOrDefault (key, defaultValue);
		public static void SetInt (string key, int value) => ints[key] = value;
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// A settable field here; in Unity it is a read-only property.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable () ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }
	public struct Scene { public string name; }

	public static class SceneManager
	{
		// The build settings' scene list.
		public static string[] scenesInBuild = { };
		static Scene active;

		public static Scene GetActiveScene () => active;
		public static void LoadScene (int sceneBuildIndex, LoadSceneMode mode) => LoadScene (scenesInBuild[sceneBuildIndex], mode);

		/// <summary>
		/// Loads at once here; Unity completes LoadScene in the next frame.
		/// </summary>
		public static void LoadScene (string sceneName, LoadSceneMode mode)
		{
			foreach (GameObject g in Object.scene)
				foreach (Object o in g.components.Append<Object> (g))
					o.destroyed = true;
			Object.scene.Clear ();
			MonoBehaviour.pending.Clear ();
			active.name = sceneName;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
}
