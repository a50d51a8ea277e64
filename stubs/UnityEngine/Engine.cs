// A plain stand-in for the Unity engine, written for this project: not Unity's code.
// Time, input, logging, level loading and coroutine waits.
using System;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;

		// both follow timeScale
		public static float deltaTime { get; internal set; }
		public static float fixedTime { get; internal set; }
	}

	// One finger, or the mouse's "Fire1" button.
	public static class Input {
		internal static bool s_pressedThisFrame;
		internal static bool s_releasedThisFrame;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && s_pressedThisFrame; }
		public static bool GetButtonUp(string buttonName) { return buttonName == "Fire1" && s_releasedThisFrame; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application {
		public static void LoadLevel(string name) { Host.Load(name); }
		public static void Quit() { Host.QuitRequested = true; }
	}

	public class WaitForSeconds {
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds) {
			m_seconds = seconds;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) { Host.Load(sceneName); }
	}
}

// The scripts name these in using lines only.
namespace UnityEngine.UI {
	class Unused {
	}
}

namespace UnityEngine.Events {
	class Unused {
	}
}

namespace UnityEngine.EventSystems {
	class Unused {
	}
}
