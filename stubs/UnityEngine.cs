// A plain stand-in for the Unity engine: it draws nothing. It holds only the members that src/, the
// iTween replacement, the example and the tests call, and plays frames with Engine.Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Transform {
		public Vector3 localPosition { get; set; }
		public Vector3 localEulerAngles { get; set; }
	}

	public class GameObject {
		readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

		public GameObject(string name){
			this.name = name;
		}

		public string name { get; set; }
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; } = new Transform();

		public void SetActive(bool value){
			activeSelf = value;
		}
		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.behaviours.Add(component);
			return component;
		}
		public T[] GetComponents<T>(){
			return components.OfType<T>().ToArray();
		}
	}

	public class MonoBehaviour {
		internal bool started;

		public GameObject gameObject { get; internal set; }

		// Calls the named method of this behaviour once, time seconds later.
		public void Invoke(string methodName, float time){
			Engine.invokes.Add((this, methodName, Engine.now + time));
		}
	}

	public static class Time {
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public static class Application {
		// Opens nothing: it only writes the address it was asked to open.
		public static void OpenURL(string url){
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value){
			ints[key] = value;
		}
		public static int GetInt(string key, int defaultValue){
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}
	}

	// The engine's part of the game loop: the behaviours of the loaded scene, their pending
	// Invoke calls and the clock.
	public static class Engine {
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static double now;

		// Unloads the scene: drops every behaviour and pending Invoke, and sets the clock to 0.
		public static void Clear(){
			behaviours.Clear();
			invokes.Clear();
			now = 0;
		}

		// Plays one frame: Start once before the first Update, Update on the active objects, then
		// the Invoke calls that are due.
		public static void Frame(float deltaTime){
			now += deltaTime;
			Time.deltaTime = deltaTime;
			MonoBehaviour[] active = behaviours.Where(b => b.gameObject.activeSelf).ToArray();
			foreach (MonoBehaviour behaviour in active.Where(b => !b.started)) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in active) {
				Call(behaviour, "Update");
			}
			while (invokes.Any(i => i.due <= now)) {
				var next = invokes.Where(i => i.due <= now).OrderBy(i => i.due).First();
				invokes.Remove(next);
				Call(next.behaviour, next.method);
			}
		}

		// Unity finds Start, Update and invoked methods by name, private ones too.
		static void Call(MonoBehaviour behaviour, string method){
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
		}
	}
}
