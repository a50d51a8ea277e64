using UnityEngine;

// One room, built in code as its scene would hold it, and the player's taps and drags.
public static class Room {
	// camera, constants, game master, the player and its destination marker
	public static GameObject Build () {
		Add("Main Camera", 0, 0, "MainCamera").AddComponent<Camera>();
		Add("ConstantsManager", 0, 0).AddComponent<ConstantsManager>();
		Add("GameMaster", 0, 0).AddComponent<GameMaster>();

		GameObject player = Add("Player", 0, 0, "Player");
		player.AddComponent<BoxCollider2D>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		player.AddComponent<LineRenderer>();
		player.AddComponent<MouseTouchController>();
		MainCharacterMovement movement = player.AddComponent<MainCharacterMovement>();
		// the room's walls
		movement.m_dragBounds.min = new Vector3(-10, -10, -1);
		movement.m_dragBounds.max = new Vector3(10, 10, 1);
		player.AddComponent<DrawLineToTarget>();

		Add("Destination", 0, 0, "Target").AddComponent<PlayerDestination>();
		return player;
	}

	public static GameObject Add (string name, float x, float y, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y);
		return go;
	}

	public static void Tap (float x, float y) {
		Host.Press(x, y);
		Host.Step(1 / 60.0f);
		Host.Release(x, y);
		Host.Step(1 / 60.0f);
	}

	public static void Drag (float fromX, float fromY, float toX, float toY) {
		Host.Press(fromX, fromY);
		Host.Run(0.1f);
		Host.Release(toX, toY);
		Host.Step(1 / 60.0f);
	}
}
