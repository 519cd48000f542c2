// Stand-in for the Unity engine, which is not on these machines and which no registry serves. It
// holds only the members that src/, the iTween stand-in and the example call, and runs the scripts
// as the engine's player does: Engine.Frame plays one frame, with game time stepped by a fixed
// amount and no sleeping. Nothing is drawn and no sound is played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// The host's side of the engine: the scene that GameObject.Find searches, the frame loop and
	/// the coroutines that are waiting.
	/// </summary>
	public static class Engine {
		public const float deltaTime = 0.02f;
		static float time;
		static int frameCount;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();

		class Routine {
			public IEnumerator body;
			public int resumeFrame;
			public float resumeAt;
		}

		/// <summary>
		/// Empties the scene and forgets every coroutine, the time, the key press and the loaded
		/// scene's name, so that a new scene can be built.
		/// </summary>
		public static void Clear(){
			objects.Clear();
			routines.Clear();
			time = 0;
			frameCount = 0;
			Input.anyKeyDown = false;
			Application.loadedLevelName = null;
		}

		/// <summary>
		/// Plays one frame: Start once on each MonoBehaviour not yet started, then Update on each,
		/// then the coroutines that are due. A key press lasts this one frame.
		/// </summary>
		public static void Frame(){
			time += deltaTime;
			frameCount++;
			var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var behaviour in behaviours.Where(b => !b.started)){
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (var behaviour in behaviours){
				Call(behaviour, "Update");
			}
			foreach (var routine in routines.ToList()){
				if (frameCount >= routine.resumeFrame && time >= routine.resumeAt){
					Step(routine);
				}
			}
			Input.anyKeyDown = false;
		}

		static void Call(MonoBehaviour behaviour, string name){
			var method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			method?.Invoke(behaviour, null);
		}

		internal static void StartCoroutine(IEnumerator body){
			var routine = new Routine { body = body };
			routines.Add(routine);
			Step(routine);
		}

		// Runs the coroutine up to its next yield: `null` resumes it in the next frame, a
		// WaitForSeconds once that much game time has passed.
		static void Step(Routine routine){
			if (!routine.body.MoveNext()){
				routines.Remove(routine);
				return;
			}
			routine.resumeFrame = frameCount + 1;
			routine.resumeAt = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class GameObject {
		public string name;
		public Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		/// <summary>
		/// The new object joins the scene that Find searches.
		/// </summary>
		public GameObject(string name){
			this.name = name;
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name){
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component, new(){
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// The first component of type T or of a subclass of it, or null.
		/// </summary>
		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine){
			Engine.StartCoroutine(routine);
		}
	}

	public class Sprite {
		public string name;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	/// <summary>
	/// Stands in for the sound device: Play writes one line naming its GameObject.
	/// </summary>
	public class AudioSource : Component {
		public void Play(){
			Console.WriteLine("(sound: " + gameObject.name + ")");
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public static class Random {
		static readonly System.Random source = new System.Random();

		/// <summary>
		/// A whole number from min up to, but not including, max.
		/// </summary>
		public static int Range(int min, int max){
			return source.Next(min, max);
		}
	}

	public static class Input {
		/// <summary>
		/// Set by the host for the frame in which a key goes down; Engine.Frame clears it.
		/// </summary>
		public static bool anyKeyDown;
	}

	/// <summary>
	/// Stands in for loading a scene (scenes are not written): LoadLevel keeps the scene's name
	/// for the host to read.
	/// </summary>
	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name){
			loadedLevelName = name;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Button : Component {
		public bool interactable = true;
	}
}
