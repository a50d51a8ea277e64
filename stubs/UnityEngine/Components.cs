// A plain stand-in for the Unity engine, written for this project: not Unity's code.
// The engine's components: 2-D physics, camera, animation, sound and drawing. Nothing is rendered or heard:
// each keeps what it was told, for the scripts and the tests to read.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public abstract class Collider2D : Behaviour {
		public bool isTrigger;

		public abstract Bounds bounds { get; }
	}

	// 2-D: its bounds lie around the object's x and y, at z 0
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		public override Bounds bounds {
			get {
				Vector3 center = new Vector3(transform.position.x, transform.position.y);
				Vector3 half = new Vector3(Mathf.Abs(size.x * transform.localScale.x), Mathf.Abs(size.y * transform.localScale.y)) * 0.5f;
				Bounds box = new Bounds();
				box.min = center - half;
				box.max = center + half;
				return box;
			}
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collision2D {
		internal Collision2D(GameObject other) {
			gameObject = other;
		}

		public GameObject gameObject { get; }
	}

	// One screen unit is one world unit, offset by the camera's x and y.
	public class Camera : Behaviour {
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return new Vector3(position.x + transform.position.x, position.y + transform.position.y, position.z);
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
		readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();

		public void SetBool(string name, bool value) { m_bools[name] = value; }
		public bool GetBool(string name) { return m_bools.TryGetValue(name, out bool value) && value; }
		public void SetFloat(string name, float value) { m_floats[name] = value; }
		public float GetFloat(string name) { return m_floats.TryGetValue(name, out float value) ? value : 0; }
	}

	public class AudioSource : Behaviour {
		public bool mute;
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}

	public class LineRenderer : Behaviour {
		Vector3[] m_positions = new Vector3[0];
		public float startWidth;
		public float endWidth;

		public int positionCount {
			get { return m_positions.Length; }
			set { Array.Resize(ref m_positions, value); }
		}

		public void SetVertexCount(int count) { positionCount = count; }

		public void SetWidth(float start, float end) {
			startWidth = start;
			endWidth = end;
		}

		public void SetPositions(Vector3[] positions) {
			Array.Copy(positions, m_positions, Math.Min(positions.Length, m_positions.Length));
		}

		public Vector3 GetPosition(int index) { return m_positions[index]; }
	}
}
