// A plain stand-in for the Unity engine, written for this project: not Unity's code.
// The engine's loop, played from code: one scene, one finger, and frames of a given length.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Host {
		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static readonly List<GameObject> s_toDestroy = new List<GameObject>();
		internal static readonly List<Routine> s_routines = new List<Routine>();
		static HashSet<(Collider2D, Collider2D)> s_contacts = new HashSet<(Collider2D, Collider2D)>();
		static bool s_pressed;
		static bool s_released;
		static GameObject s_pressedObject;
		static bool s_loading;

		// the last level asked for, null before
		public static string LoadedLevel { get; private set; }
		public static bool QuitRequested { get; internal set; }

		// an empty scene at time 0
		public static void Reset() {
			foreach (GameObject go in s_objects.ToArray()) Remove(go);
			s_toDestroy.Clear();
			s_routines.Clear();
			s_contacts.Clear();
			s_pressed = s_released = s_loading = false;
			s_pressedObject = null;
			Input.s_pressedThisFrame = Input.s_releasedThisFrame = false;
			Input.mousePosition = Vector3.zero;
			Time.timeScale = 1;
			Time.deltaTime = Time.fixedTime = 0;
			LoadedLevel = null;
			QuitRequested = false;
		}

		// the finger goes down or up at a screen point
		public static void Press(float x, float y) {
			Input.mousePosition = new Vector3(x, y);
			s_pressed = true;
		}

		public static void Release(float x, float y) {
			Input.mousePosition = new Vector3(x, y);
			s_released = true;
		}

		// frames of 1/60 s until that much time has passed
		public static void Run(float seconds) {
			for (int frame = (int)Math.Ceiling(seconds * 60 - 0.001); frame > 0; frame--) Step(1 / 60.0f);
		}

		// one frame of that much unscaled time: Start for new scripts, contacts, mouse messages, Update,
		// coroutines, OnGUI, then removals
		public static void Step(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.fixedTime += Time.deltaTime;
			Input.s_pressedThisFrame = s_pressed;
			Input.s_releasedThisFrame = s_released;
			s_pressed = s_released = false;

			Broadcast("Start");
			Contacts();
			MouseMessages();
			Broadcast("Update");
			foreach (Routine routine in s_routines.ToArray()) {
				GameObject owner = routine.m_owner.gameObject;
				if (owner.m_destroyed || !owner.activeSelf || ((routine.m_waitSeconds -= Time.deltaTime) <= 0 && !routine.Next())) {
					s_routines.Remove(routine);
				}
			}
			Broadcast("OnGUI");

			foreach (GameObject go in s_objects.ToArray()) {
				if (s_toDestroy.Contains(go) || (s_loading && !go.m_kept)) Remove(go);
			}
			s_toDestroy.Clear();
			s_loading = false;
		}

		internal static IEnumerable<GameObject> Active() {
			return s_objects.Where(go => go.activeSelf);
		}

		internal static void Load(string name) {
			LoadedLevel = name;
			s_loading = true;
		}

		static void Remove(GameObject go) {
			s_objects.Remove(go);
			go.m_destroyed = true;
			foreach (Component component in go.m_components) component.m_destroyed = true;
		}

		static void Broadcast(string message) {
			foreach (GameObject go in s_objects.ToArray()) {
				foreach (MonoBehaviour script in go.m_components.OfType<MonoBehaviour>().ToArray()) {
					if (go.activeSelf && script.enabled) script.Tick(message);
				}
			}
		}

		static void Send(GameObject go, string message, object argument = null) {
			if (go.m_destroyed || !go.activeSelf) return;
			foreach (MonoBehaviour script in go.m_components.OfType<MonoBehaviour>().ToArray()) {
				if (script.enabled) script.Send(message, argument);
			}
		}

		// colliders whose bounds begin or stop meeting, where one of the two objects has a Rigidbody2D
		static void Contacts() {
			HashSet<(Collider2D, Collider2D)> meeting = new HashSet<(Collider2D, Collider2D)>();
			Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					bool hasBody = a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null;
					if (a.gameObject != b.gameObject && hasBody && a.bounds.Intersects(b.bounds)) meeting.Add((a, b));
				}
			}
			foreach ((Collider2D a, Collider2D b) in meeting.Except(s_contacts).ToArray()) Touch(a, b, "Enter");
			foreach ((Collider2D a, Collider2D b) in s_contacts.Except(meeting).ToArray()) Touch(a, b, "Exit");
			s_contacts = meeting;
		}

		static void Touch(Collider2D a, Collider2D b, string phase) {
			if (a.isTrigger || b.isTrigger) {
				Send(a.gameObject, "OnTrigger" + phase + "2D", b);
				Send(b.gameObject, "OnTrigger" + phase + "2D", a);
			}
			else {
				Send(a.gameObject, "OnCollision" + phase + "2D", new Collision2D(b.gameObject));
				Send(b.gameObject, "OnCollision" + phase + "2D", new Collision2D(a.gameObject));
			}
		}

		// OnMouseDown to the nearest object under the finger, OnMouseUp to the same one
		static void MouseMessages() {
			if (Input.s_pressedThisFrame) {
				GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
				Vector3 point = camera != null ? camera.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition) : Input.mousePosition;
				point.z = 0;
				s_pressedObject = Object.FindObjectsOfType<Collider2D>().Where(c => c.bounds.Contains(point))
					.OrderBy(c => c.transform.position.z).Select(c => c.gameObject).FirstOrDefault();
				if (s_pressedObject != null) Send(s_pressedObject, "OnMouseDown");
			}
			if (Input.s_releasedThisFrame && s_pressedObject != null) {
				Send(s_pressedObject, "OnMouseUp");
				s_pressedObject = null;
			}
		}

		// a coroutine, going on from its last yield
		internal class Routine {
			internal MonoBehaviour m_owner;
			internal IEnumerator m_steps;
			internal float m_waitSeconds;

			internal bool Next() {
				if (!m_steps.MoveNext()) return false;
				WaitForSeconds wait = m_steps.Current as WaitForSeconds;
				m_waitSeconds = wait != null ? wait.m_seconds : 0;
				return true;
			}
		}
	}
}
