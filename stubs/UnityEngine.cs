// Stand-in for the Unity engine, a host program that is not rebuilt here: only the members that
// src/ and example/ call, and Engine, which plays frames as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object { public string name; }

	public class GameObject : Object
	{
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			(component as MonoBehaviour)?.Call ("Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public void SendMessage (string methodName, object value = null)
		{
			components.OfType<MonoBehaviour> ().ToList ().ForEach (script => script.Call (methodName, value));
		}

		/// <summary>
		/// Searches inactive objects too, unlike Unity, whose GameObject.Find returns only active
		/// ones; Scene's show command and panel listing rely on this.
		/// </summary>
		public static GameObject Find (string name) { return Engine.objects.Find (o => o.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Resume (routine); }

		internal void Call (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new [] { value });
		}
	}

	public class Transform : Component { public Vector3 position; }

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero { get { return new Vector3 (); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return a * (1 / d); }
		public override string ToString () { return $"({x:0.00}, {y:0.00}, {z:0.00})"; }
	}

	public class Camera : Behaviour
	{
		// 100 screen pixels make one world unit; z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint (Vector3 p) { return transform.position + new Vector3 (p.x / 100, p.y / 100, p.z); }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		// The force acts for one physics step of 0.02 s on a mass of 1.
		public void AddForce (Vector3 force) { velocity = isKinematic ? velocity : velocity + force * 0.02f; }
	}

	public class Collider : Component { public bool enabled = true, isTrigger; }
	public class SphereCollider : Collider { }
	public class Collision { public GameObject gameObject; }
	public class Renderer : Component { public bool enabled = true; public Material material; }
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }
	public class Material : Object { }
	public class Sprite : Object { }
	public class TextMesh : Component { public string text; }
	public class HideInInspector : Attribute { }
	public enum KeyCode { Escape }
	public static class Time { public static float time, deltaTime; }
	public static class Mathf { public static float Max (float a, float b) { return Math.Max (a, b); } }

	public class Animator : Behaviour
	{
		public string lastTrigger;
		public void SetTrigger (string name) { lastTrigger = name; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			// isPlaying then stays true in this stub, unlike Unity, where it turns false when the
			// clip ends.
			isPlaying = true;
			Console.WriteLine ("sound " + gameObject.name);
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static KeyCode? released;
		public static bool GetKeyUp (KeyCode key) { return released == key; }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory and wiped by Engine.Clear, unlike Unity, which keeps prefs between
		/// runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue) { return ints.GetValueOrDefault (key, defaultValue); }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	// Stands in for Game Center's leaderboard.
	public static class Social
	{
		public static List<long> reported = new List<long> ();

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			reported.Add (score);
			Console.WriteLine ("leaderboard " + board + " " + score);
			callback (true);
		}
	}

	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<(float due, IEnumerator routine)> waiting = new List<(float, IEnumerator)> ();

		internal static void Resume (IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				// A yield of null is due at once, and Frame checks waiting after the Updates, so a
				// routine started in Update resumes in that same frame, unlike Unity, which
				// resumes it on the next frame.
				waiting.Add ((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
			}
		}

		static List<T> All<T> () { return objects.SelectMany (o => o.components.OfType<T> ()).ToList (); }

		public static void Frame (float deltaTime)
		{
			Time.time += deltaTime;
			Time.deltaTime = deltaTime;
			// Bodies move only by their velocity, with no gravity in this stub, unlike Unity,
			// where a Rigidbody falls under gravity by default.
			foreach (Rigidbody body in All<Rigidbody> ().Where (b => !b.isKinematic)) {
				body.transform.position = body.transform.position + body.velocity * deltaTime;
			}
			// Only scripts on objects active when the frame begins, and still active at their turn.
			foreach (MonoBehaviour script in All<MonoBehaviour> ().Where (s => s.gameObject.activeSelf).ToList ()) {
				if (script.enabled && script.gameObject.activeSelf) {
					if (!script.started) {
						script.started = true;
						script.Call ("Start");
					}
					script.Call ("Update");
				}
			}
			foreach (var wait in waiting.Where (w => w.due <= Time.time).ToList ()) {
				waiting.Remove (wait);
				Resume (wait.routine);
			}
			Input.released = null;
		}

		public static void Clear ()
		{
			objects.Clear ();
			waiting.Clear ();
			Time.time = 0;
			PlayerPrefs.DeleteAll ();
			Social.reported.Clear ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
	public class Image : Component { public Sprite sprite; }
}
