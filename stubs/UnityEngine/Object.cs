// Stands in for Unity's engine: objects, game objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		internal virtual bool Alive => true;

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || !a.Alive, bNull = b is null || !b.Alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => o != null;

		public override bool Equals(object other) => other is Object o && this == o;

		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Copies a GameObject (a prefab or a scene object) with its components into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Copy((GameObject)original, position, rotation);
		}

		/// <summary>Destroys a GameObject at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			Engine.Destroy((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			((target as Component)?.gameObject ?? (GameObject)target).persistent = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
		}

		/// <summary>The components of that type on active objects, in the order the objects were made.</summary>
		public static Object[] FindObjectsOfType(Type type) {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool inScene;
		internal bool destroyed, persistent;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true) {
		}

		GameObject(string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			transform = new Transform { gameObject = this };
			if (inScene) Engine.objects.Add(this);
		}

		/// <summary>A template that is not in the scene: only its copies (Instantiate) are.</summary>
		public static GameObject Prefab(string name) => new GameObject(name, false);

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal override bool Alive => !destroyed;

		public void SetActive(bool value) {
			activeSelf = value;
			if (activeInHierarchy) Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType) {
			var c = Attach(componentType);
			if (c is MonoBehaviour b) Engine.Awake(b);
			return c;
		}

		internal Component Attach(Type type) {
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>As in Unity, a destroyed GameObject throws when its components are asked for.</summary>
		public T GetComponent<T>() {
			if (destroyed) throw new MissingReferenceException("The GameObject '" + name + "' has been destroyed but is still accessed.");
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class MissingReferenceException : Exception {
		public MissingReferenceException(string message) : base(message) {
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public override string name => gameObject.name;

		internal override bool Alive => gameObject.Alive;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	/// <summary>Position and rotation are world values; a parent only groups its children.</summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position { get; set; }

		public Quaternion rotation { get; set; }

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public void StopAllCoroutines() => Engine.StopAllCoroutines(this);

		/// <summary>Calls the named method after time seconds, then every repeatRate seconds (scaled time).</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			StartCoroutine(Repeat(methodName, time, repeatRate));
		}

		IEnumerator Repeat(string methodName, float time, float repeatRate) {
			yield return new WaitForSeconds(time);
			while (true) {
				Engine.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditModeAttribute : Attribute {
	}
}
