// Stand-in for the Unity engine, which can't be had here: only the members the scripts call. Awake
// runs when a component is added to an active object, else when the object is first activated;
// SetActive(false) calls OnDisable; coroutines are resumed once per Engine.RunFrame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, string name, IEnumerator routine)> coroutines = new List<(MonoBehaviour, string, IEnumerator)>();

		// The player loop: one frame of deltaTime seconds.
		public static void RunFrame(float deltaTime){
			Time.deltaTime = deltaTime;
			foreach (var co in coroutines.ToArray()){
				if (!co.routine.MoveNext()){
					coroutines.Remove(co);
				}
			}
		}

		// Reaches private methods too, as the engine's messages do.
		internal static object Call(Component target, string method){
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return info == null ? null : info.Invoke(target, null);
		}
	}

	public class Object {
		public string name { get; set; }

		public static T FindObjectOfType<T>() where T : Object {
			return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object {
		internal bool awake;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class BoxCollider : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(string methodName){
			IEnumerator routine = (IEnumerator)Engine.Call(this, methodName);
			if (routine.MoveNext()){
				Engine.coroutines.Add((this, methodName, routine));
			}
		}

		public void StopCoroutine(string methodName){
			Engine.coroutines.RemoveAll(co => co.owner == this && co.name == methodName);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();

		public GameObject(){
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public T AddComponent<T>() where T : Component {
			T component = System.Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			if (activeSelf){
				Wake(component);
			}
			return component;
		}

		public void SetActive(bool value){
			if (value == activeSelf){
				return;
			}
			activeSelf = value;
			foreach (Component component in components.ToArray()){
				// Activation here calls only Awake; Unity also calls OnEnable, and Start before
				// the next frame.
				if (value){
					Wake(component);
				}
				else{
					Engine.Call(component, "OnDisable");
				}
			}
		}

		public void SendMessage(string methodName){
			foreach (Component component in components.ToArray()){
				// A name that no component has is skipped silently here; Unity by default logs an
				// error when nothing on the object receives the message.
				Engine.Call(component, methodName);
			}
		}

		static void Wake(Component component){
			if (!component.awake){
				component.awake = true;
				Engine.Call(component, "Awake");
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect {
		public float xMin, yMin, xMax, yMax;

		public Rect(float x, float y, float width, float height){
			xMin = x;
			yMin = y;
			xMax = x + width;
			yMax = y + height;
		}
	}

	public static class Mathf {
		public static float Abs(float f){ return System.Math.Abs(f); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max){ return random.Next(min, max); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Application {
		public static int targetFrameRate { get; set; }
	}

	// The display, set by the host.
	public static class Screen {
		/// <summary>
		/// Fixed at 480×800 until a script sets them, while Unity reports the real display and
		/// gives these no setter.
		/// </summary>
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 800;
	}

	public static class Debug {
		public static void Log(object message){ System.Console.WriteLine(message); }
	}

	public class HideInInspector : System.Attribute {
	}

	// The device's saved values, held in memory.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key){ return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue){ return ints.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value){ ints[key] = value; }
	}

	public class AudioClip : Object {
	}

	// The speaker: prints the clip's name.
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip){ System.Console.WriteLine("(sound) " + clip.name); }
	}

	// Missing art and sound: a blank object named after its path.
	public static class Resources {
		/// <summary>
		/// Unity returns null for a path it lacks.
		/// </summary>
		public static T Load<T>(string path) where T : Object, new(){ return new T { name = path }; }
	}
}
