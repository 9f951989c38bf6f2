// Stand-in for the Unity engine (UnityEngine), which is not on these machines: a plain replacement holding only
// the members that src/, the example and the tests call, under Unity's own names. It renders nothing and never
// calls a script by itself: the engine's calls reach scripts through GameObject.SendMessage, and Time.Advance
// moves the clock that coroutines wait on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		public string name { get; set; }

		public static implicit operator bool(Object obj){
			return obj != null;
		}

		// Copies a GameObject with its components (their fields copied, not its children).
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					copy.components.Add(c.CloneTo(copy));
				}
			}
			return copy as T;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>(){
			return gameObject.GetComponent<T>();
		}

		// This object first, then its active children, depth first.
		public T GetComponentInChildren<T>(){
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++) {
				if (transform.GetChild(i).gameObject.activeSelf) {
					found = transform.GetChild(i).GetComponentInChildren<T>();
				}
			}
			return found;
		}

		internal Component CloneTo(GameObject owner){
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine){
			return Time.Start(routine);
		}
	}

	public class GameObject : Object {
		static readonly List<GameObject> created = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			created.Add(this);
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public T GetComponent<T>(){
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// The active object of that name; the newest one where several share it.
		public static GameObject Find(string name){
			return created.FindLast(g => g.name == name && g.activeSelf);
		}

		public void SendMessage(string methodName){
			SendMessage(methodName, null);
		}

		// Calls the method of that name on every script of this object, as the engine does.
		public void SendMessage(string methodName, object value){
			foreach (Component c in components.ToArray()) {
				MethodInfo m = Array.Find(c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
					x => x.Name == methodName && x.GetParameters().Length == (value == null ? 0 : 1));
				if (c is MonoBehaviour && m != null) {
					m.Invoke(c, value == null ? null : new object[] { value });
				}
			}
		}
	}

	public class Transform : Component {
		readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public int childCount { get { return children.Count; } }

		public Vector3 forward {
			get {
				System.Numerics.Vector3 v = System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitZ,
					new System.Numerics.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w));
				return new Vector3(v.X, v.Y, v.Z);
			}
		}

		public void SetParent(Transform newParent){
			if (parent != null) {
				parent.children.Remove(this);
			}
			parent = newParent;
			if (parent != null) {
				parent.children.Add(this);
			}
		}

		public Transform GetChild(int index){
			return children[index];
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		// In degrees, 0 when either vector is zero.
		public static float Angle(Vector3 from, Vector3 to){
			System.Numerics.Vector3 a = new System.Numerics.Vector3(from.x, from.y, from.z);
			System.Numerics.Vector3 b = new System.Numerics.Vector3(to.x, to.y, to.z);
			float lengths = a.Length() * b.Length();
			if (lengths < 1e-15f) {
				return 0;
			}
			float cos = Math.Clamp(System.Numerics.Vector3.Dot(a, b) / lengths, -1f, 1f);
			return (float)(Math.Acos(cos) * 180.0 / Math.PI);
		}

		public override string ToString(){
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y){
			this.x = x; this.y = y;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w){
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
	}

	public class Animator : Behaviour {
		readonly HashSet<int> triggers = new HashSet<int>();

		// FNV-1a: the same number for a name in every run.
		public static int StringToHash(string name){
			uint h = 2166136261;
			foreach (char c in name) {
				h = (h ^ c) * 16777619;
			}
			return unchecked((int)h);
		}

		public void SetTrigger(int id){
			triggers.Add(id);
		}

		// True for a trigger that was set.
		public bool GetBool(int id){
			return triggers.Contains(id);
		}
	}

	public class Animation : Behaviour {
		string playing;

		// Stops whatever clip runs and plays this one.
		public bool Play(string animation){
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name){
			return playing == name;
		}
	}

	public class Texture2D : Object {
		public Texture2D(int width, int height){
		}
	}

	public class Sprite : Object {
		public Texture2D texture { get; internal set; }
	}

	public static class Resources {
		// Missing art: a blank placeholder sprite whose texture is named after the last part of the path.
		public static T Load<T>(string path) where T : Object {
			string last = Path.GetFileName(path);
			Sprite sprite = new Sprite { name = last, texture = new Texture2D(1, 1) { name = last } };
			return sprite as T;
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public class Collider : Component {
	}

	public class BoxCollider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Canvas : Behaviour {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play(){
			isPlaying = true;
		}
	}

	public class YieldInstruction {
	}

	public class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction {
		internal IEnumerator routine;
		internal float resumeAt;
	}

	public static class Time {
		static readonly List<Coroutine> waiting = new List<Coroutine>();
		public static float time { get; private set; }

		// Runs a routine up to its first yield.
		internal static Coroutine Start(IEnumerator routine){
			Coroutine c = new Coroutine { routine = routine };
			Resume(c);
			return c;
		}

		static void Resume(Coroutine c){
			if (c.routine.MoveNext()) {
				WaitForSeconds wait = c.routine.Current as WaitForSeconds;
				c.resumeAt = time + (wait == null ? 0 : wait.seconds);
				waiting.Add(c);
			}
		}

		// Stand-in only, Unity's frame loop: moves the clock on and resumes each routine whose wait is over.
		public static void Advance(float seconds){
			time += seconds;
			foreach (Coroutine c in waiting.ToArray()) {
				if (c.resumeAt <= time) {
					waiting.Remove(c);
					Resume(c);
				}
			}
		}
	}

	public class ScriptableObject : Object {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}

	public static class Application {
		// A folder under the system's temp folder, made when first asked for.
		public static string persistentDataPath {
			get {
				string path = Path.Combine(Path.GetTempPath(), "UnityPersistentData");
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}
}
