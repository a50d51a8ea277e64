// A plain stand-in for the Unity engine, written for this project: not Unity's code.
// Objects, their components and the scripts' base classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool m_destroyed;

		// taken out of the scene at the end of the frame
		public static void Destroy(GameObject obj) {
			if (obj != null) Host.s_toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(GameObject obj) {
			obj.m_kept = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return Host.Active().SelectMany(go => go.m_components.OfType<T>()).ToArray();
		}

		public static Object[] FindObjectsOfType(Type type) {
			return Host.Active().SelectMany(go => go.m_components.Where(type.IsInstanceOfType)).ToArray();
		}

		// a destroyed object counts as null
		public static bool operator ==(Object a, Object b) {
			bool aIsNull = ReferenceEquals(a, null) || a.m_destroyed;
			bool bIsNull = ReferenceEquals(b, null) || b.m_destroyed;
			return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return base.Equals(other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_kept;
		bool m_active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.s_objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return m_active; } }

		/// <summary>
		/// Activating sends Awake to scripts not yet woken but no OnEnable, which Unity also sends;
		/// deactivating sends nothing here, where Unity sends OnDisable.
		/// </summary>
		public void SetActive(bool value) {
			m_active = value;
			if (value) {
				foreach (MonoBehaviour script in m_components.OfType<MonoBehaviour>().ToArray()) script.Wake();
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			m_components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null && m_active) script.Wake();
			return component;
		}

		public T GetComponent<T>() {
			return m_components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type) {
			return m_components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public static GameObject Find(string name) {
			return Host.Active().FirstOrDefault(go => go.name == name);
		}

		public static GameObject FindWithTag(string tag) {
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, or null from the finders above,
		/// unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.Active().Where(go => go.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		/// <summary>
		/// Setting a parent leaves position as it is in this stub; in Unity the world position
		/// follows the parent.
		/// </summary>
		public Transform parent { get; set; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		bool m_awoken;
		bool m_started;

		internal void Wake() {
			if (!m_awoken) {
				m_awoken = true;
				Send("Awake");
			}
		}

		// Start once, before any other message of a frame
		internal void Tick(string message) {
			if (!m_started) {
				m_started = true;
				Send("Start");
			}
			if (message != "Start") Send(message);
		}

		// messages are found by name, private or public
		internal void Send(string message, object argument = null) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				object[] arguments = method.GetParameters().Length == 0 ? null : new[] { argument };
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}

		/// <summary>
		/// Returns nothing here, where Unity's returns a Coroutine.
		/// </summary>
		public void StartCoroutine(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Host.Routine routine = new Host.Routine { m_owner = this, m_steps = (IEnumerator)method.Invoke(this, null) };
			if (routine.Next()) Host.s_routines.Add(routine);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute {
	}
}
