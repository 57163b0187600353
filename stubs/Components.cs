// Stand-in for the Unity engine's built-in components and services that the game's scripts use:
// time, keys, logging, the application, the camera, materials, sound and the rigidbody. Nothing is
// drawn or heard; each keeps what is set on it so that it can be read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public enum KeyCode
	{
		Escape = 27
	}

	/// <summary>A key the host presses or releases counts as down or up for the next frame only.</summary>
	public static class Input
	{
		private static readonly HashSet<KeyCode> down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains (key); }

		public static void PressKey (KeyCode key) { down.Add (key); }
		public static void ReleaseKey (KeyCode key) { up.Add (key); }

		internal static void EndFrame ()
		{
			down.Clear ();
			up.Clear ();
		}
	}

	/// <summary>Prints each line and keeps it, so that a host or test can read what was logged.</summary>
	public static class Debug
	{
		public static readonly List<string> lines = new List<string> ();

		public static void Log (object message)
		{
			lines.Add (message + "");
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Log ("Error: " + message);
		}
	}

	public static class Application
	{
		/// <summary>The folder named by UNITY_PERSISTENT_DATA_PATH, else one in the user's data folder; it is created.</summary>
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable ("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty (path))
					path = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "persistentData");
				Directory.CreateDirectory (path);
				return path;
			}
		}

		public static bool quitRequested { get; internal set; }

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			quitRequested = true;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height) { }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Camera : Behaviour
	{
		/// <summary>The camera on the first active object tagged MainCamera.</summary>
		public static Camera main {
			get { return Host.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}
	}

	public class Texture
	{
		public string name;
	}

	public class Mesh
	{
		public string name;
	}

	public class Material
	{
		public string name;
		private readonly Dictionary<string, object> properties = new Dictionary<string, object> ();

		public Material (string name) { this.name = name; }

		private T Get<T> (string property) { return properties.TryGetValue (property, out object value) ? (T) value : default (T); }

		public void SetVector (string property, Vector4 value) { properties [property] = value; }
		public Vector4 GetVector (string property) { return Get<Vector4> (property); }
		public void SetColor (string property, Color value) { properties [property] = value; }
		public Color GetColor (string property) { return Get<Color> (property); }
		public void SetTexture (string property, Texture value) { properties [property] = value; }
		public Texture GetTexture (string property) { return Get<Texture> (property); }
		public void SetTextureOffset (string property, Vector2 value) { properties [property + "_ST"] = value; }
		public Vector2 GetTextureOffset (string property) { return Get<Vector2> (property + "_ST"); }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class AudioClip
	{
		public readonly string name;
		public readonly float length;

		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>isPlaying from Play until Stop, or until the clip's length of game time has passed.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		private float playingUntil = -1;

		public bool isPlaying { get { return clip != null && Time.time < playingUntil; } }

		public void Play () { playingUntil = clip == null ? -1 : Time.time + clip.length; }
		public void Stop () { playingUntil = -1; }
	}

	public enum ForceMode
	{
		Impulse = 1
	}

	/// <summary>Keeps its velocity; the host moves the body and reports its contacts.</summary>
	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool useGravity = true;
		public Vector3 velocity;

		public void AddForce (Vector3 force, ForceMode mode)
		{
			velocity += force / mass;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public readonly GameObject gameObject;

		public Collision (GameObject other) { gameObject = other; }
	}
}
