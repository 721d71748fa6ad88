// Stands in for Unity's engine: the frame loop, coroutines, scene loading and the log. Unity has
// no class Engine; this one is the stand-in's own handle for the host and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wait;    // seconds of scaled time still to wait; below 0: the next frame
		internal int frame;     // the frame in which it last ran
		internal bool stopped;
	}

	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string sceneToLoad;
		static bool building;
		static int frameCount;
		static string lastLine;
		static int lineCount;

		/// <summary>Set by Application.Quit: the host ends its loop.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Registers the code that builds a scene's objects under the scene's name.</summary>
		public static void AddScene(string name, Action build) {
			scenes[name] = build;
		}

		/// <summary>Runs one frame of 1/60 s: Start, Update, coroutines, then destroys and loads.</summary>
		public static void Frame() {
			frameCount++;
			foreach (var b in Behaviours())
				if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
			foreach (var b in Behaviours())
				if (b.started && Runs(b)) Call(b, "Update");
			var list = coroutines.ToArray();
			foreach (var c in list)
				if (c.wait < 0) Resume(c);
			foreach (var c in list)
				if (c.wait >= 0 && c.frame < frameCount && (c.wait -= Time.deltaTime) <= 1e-5f) Resume(c);
			Input.EndFrame();
			foreach (var g in doomed.ToArray()) Kill(g);
			doomed.Clear();
			if (sceneToLoad != null) {
				string name = sceneToLoad;
				sceneToLoad = null;
				Load(name);
			}
		}

		/// <summary>Ends every object, coroutine and pending load: a fresh start for a test.</summary>
		public static void Reset() {
			foreach (var g in objects.ToArray()) Kill(g);
			coroutines.Clear();
			doomed.Clear();
			sceneToLoad = null;
			QuitRequested = false;
			Time.timeScale = 1;
			Input.SetMouse(Vector3.zero, false);
			Input.EndFrame();
		}

		/// <summary>Writes a line; a run of identical lines is written once, with its count.</summary>
		public static void Print(string line) {
			if (line == lastLine) { lineCount++; return; }
			Flush();
			lastLine = line;
			lineCount = 1;
		}

		/// <summary>Writes the line that Print holds back while it counts a run.</summary>
		public static void Flush() {
			if (lastLine != null) Console.WriteLine(lineCount > 1 ? lastLine + " (x" + lineCount + ")" : lastLine);
			lastLine = null;
		}

		static void Load(string name) {
			if (!scenes.TryGetValue(name, out var build)) {
				Print("Error: scene '" + name + "' couldn't be loaded: it is not registered");
				return;
			}
			foreach (var g in objects.ToArray())
				if (g.transform.parent == null && !g.persistent) Kill(g);
			building = true;
			try { build(); } finally { building = false; }
			foreach (var g in objects.ToArray())
				if (g.activeInHierarchy) foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) Awake(b);
		}

		internal static void Destroy(GameObject g) {
			doomed.Add(g);
		}

		static void Kill(GameObject g) {
			if (g.destroyed) return;
			g.destroyed = true;
			objects.Remove(g);
			foreach (var child in g.transform.children.ToArray()) Kill(child.gameObject);
			g.transform.parent = null;
		}

		internal static void Awake(MonoBehaviour b) {
			if (building || b.awoken || !b.gameObject.inScene || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void AwakeTree(GameObject g) {
			foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) Awake(b);
			foreach (var child in g.transform.children.ToArray())
				if (child.gameObject.activeSelf) AwakeTree(child.gameObject);
		}

		internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation) {
			var g = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			g.transform.position = position;
			g.transform.rotation = rotation;
			foreach (var c in original.components) {
				var copy = g.Attach(c.GetType());
				foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(copy, f.GetValue(c));
			}
			g.SetActive(original.activeSelf);
			return g;
		}

		static MonoBehaviour[] Behaviours() {
			return objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		}

		static bool Runs(MonoBehaviour b) {
			return b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
		}

		/// <summary>Calls a script's method by name, as Unity calls Awake, Start and Update.</summary>
		internal static void Call(MonoBehaviour b, string name) {
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try { m?.Invoke(b, null); }
			catch (TargetInvocationException e) { Print("Exception: " + e.InnerException); }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopAllCoroutines(MonoBehaviour owner) {
			foreach (var c in coroutines.Where(c => ReferenceEquals(c.owner, owner)).ToArray()) {
				c.stopped = true;
				coroutines.Remove(c);
			}
		}

		// A coroutine ends with its object: destroyed or deactivated.
		static void Resume(Coroutine c) {
			if (c.stopped || c.frame == frameCount) return;
			if (c.owner.gameObject.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); return; }
			Step(c);
		}

		static void Step(Coroutine c) {
			c.frame = frameCount;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Print("Exception: " + e); more = false; }
			if (!more) { coroutines.Remove(c); return; }
			c.wait = c.routine.Current is WaitForSeconds w ? w.seconds : -1;
		}
	}
}
