// Stands in for Unity's engine: time, input, camera, saves, application, log, sound, art and UI.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>Each frame lasts 1/60 s of real time, scaled by timeScale.</summary>
	public static class Time {
		public static float timeScale = 1f;

		public static float deltaTime => timeScale / 60f;
	}

	/// <summary>The mouse, as the host sets it before each frame.</summary>
	public static class Input {
		static bool held, down, up;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button) => button == 0 && down;

		public static bool GetMouseButton(int button) => button == 0 && held;

		public static bool GetMouseButtonUp(int button) => button == 0 && up;

		/// <summary>Moves the mouse and sets button 0: pressed or released this frame when it changes.</summary>
		public static void SetMouse(Vector3 position, bool button) {
			mousePosition = position;
			down = button && !held;
			up = !button && held;
			held = button;
		}

		internal static void EndFrame() {
			down = up = false;
		}
	}

	/// <summary>Screen units are world units.</summary>
	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (Camera c in Object.FindObjectsOfType(typeof(Camera)))
					if (c.tag == "MainCamera") return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	/// <summary>Saves kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;

		public static void SetInt(string key, int value) => values[key] = value;

		public static void DeleteAll() => values.Clear();
	}

	public static class Application {
		public static int targetFrameRate { get; set; }

		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

		public static void Quit() => Engine.QuitRequested = true;
	}

	public static class Debug {
		public static void Log(object message) => Engine.Print(message == null ? "Null" : message.ToString());
	}

	public class Sprite : Object {
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	/// <summary>The speaker: each sound is a line with the clip's name.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play() => PlayOneShot(clip);

		public void PlayOneShot(AudioClip clip) => Engine.Print("sound: " + clip.name);
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
	}
}

namespace UnityEngine.SceneManagement {
	/// <summary>A load takes effect at the end of the frame.</summary>
	public static class SceneManager {
		public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
	}
}
