// Stands in for Unity's engine, which cannot run here: only the members that the scripts of src/
// call, and the few that the host example needs to drive them. Nothing is rendered, simulated or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class GameObject : Object {
		// The objects of the running scene, for the host to drive.
		public static readonly List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		public Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject () : this("New Game Object") {
		}
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		public bool CompareTag (string tag) {
			return this.tag == tag;
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}
		public T[] GetComponents<T> () {
			return components.OfType<T>().ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public bool CompareTag (string tag) {
			return gameObject.CompareTag(tag);
		}
		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Methods queued by Invoke: due game time, script, method name.
		public static readonly List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		public void Invoke (string methodName, float time) {
			invokes.Add((Time.time + time, this, methodName));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		public Quaternion rotation {
			set { eulerAngles = value.eulerAngles; }
		}
	}

	// Unity's colliders and renderers are not Behaviours; here they only need enabled.
	public class Collider : Behaviour {
	}
	public class BoxCollider : Collider {
	}
	public class CapsuleCollider : Collider {
	}
	public class Renderer : Behaviour {
	}

	public class Light : Behaviour {
		public float spotAngle = 30;
		public float intensity = 1;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Animation : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Animator : Behaviour {
		public readonly HashSet<string> triggers = new HashSet<string>();
		public void SetTrigger (string name) {
			triggers.Add(name);
		}
	}

	// Keeps where it is sent and whether it is stopped; it does not move anything.
	public class NavMeshAgent : Behaviour {
		public Vector3 destination;
		public bool isStopped;
		public bool SetDestination (Vector3 target) {
			destination = target;
			return true;
		}
		public void Resume () { isStopped = false; }
		public void Stop () { isStopped = true; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public override string ToString () {
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	// Only the turn about the vertical axis is kept: the rabbit turns on the ground.
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion LookRotation (Vector3 forward) {
			float yaw = (float)(System.Math.Atan2(forward.x, forward.z) * 180 / System.Math.PI);
			return new Quaternion { eulerAngles = new Vector3(0, (yaw + 360) % 360, 0) };
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Texture2D : Object {
		readonly int width;
		Color[] pixels;
		public Texture2D (int width, int height) {
			this.width = width;
			pixels = new Color[width * height];
		}
		public void SetPixels (Color[] colors) {
			pixels = (Color[])colors.Clone();
		}
		public void Apply () {
		}
		public Color GetPixel (int x, int y) {
			return pixels[x + y * width];
		}
	}

	public static class Time {
		// Game time: the host advances it by each frame's deltaTime.
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		// Both ends included.
		public static float Range (float min, float max) {
			return (float)(min + (max - min) * (random.Next() / (int.MaxValue - 1.0)));
		}
		// The maximum excluded.
		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Application {
		// The scene asked for, until the host loads it.
		public static string levelToLoad;
		public static void LoadLevel (string name) {
			levelToLoad = name;
		}
	}

	public static class Debug {
		// True by default, as in the editor.
		public static bool isDebugBuild = true;
		public static void Log (object message) {
			System.Console.Out.WriteLine(message);
		}
		public static void Log (object message, Object context) {
			Log(message);
		}
		public static void LogError (object message) {
			System.Console.Error.WriteLine(message);
		}
		// Pauses the editor in Unity; there is no editor to pause here.
		public static void Break () {
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
	}
	public class RawImage : Behaviour {
	}
	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {
	// ButtonScript and TransScript import this namespace and call nothing in it.
	static class SceneManager {
	}
}

namespace UnityStandardAssets.ImageEffects {
	// The camera's noise effect; only its enabled flag matters here.
	public class NoiseAndScratches : UnityEngine.Behaviour {
	}
}
