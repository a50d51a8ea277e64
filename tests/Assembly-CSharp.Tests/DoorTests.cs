/*
 * Checks doors that swap places with their open twin when the player touches them. Doors places
 * the closed door on y 0 and the open one at y 5, then stores the open one in a field for the test
 * to wire up. The player's touch comes from Host's contact pass, since the player has a
 * Rigidbody2D and the closed door has a collider.
 */
using UnityEngine;
using Xunit;

// Keys and the doors they open.
public class DoorTests : SceneTest {
	GameObject m_openDoor;

	// the closed door at (x, 0), the open one out of the way
	GameObject Doors (float x) {
		// At y 5 the open door is out of reach of the player at the origin until the doors swap.
		m_openDoor = Room.Add("OpenDoor", x, 5);
		m_openDoor.AddComponent<Animator>();
		GameObject closedDoor = Room.Add("ClosedDoor", x, 0);
		closedDoor.AddComponent<BoxCollider2D>();
		closedDoor.AddComponent<AudioSource>();
		return closedDoor;
	}

	[Fact]
	public void KeyArmsTheDoorWhichOpensOnceOnTouch () {
		GameObject player = Room.Build();
		AudioSource keySound = Room.Add("KeySound", 0, 0).AddComponent<AudioSource>();
		GameObject icon = Room.Add("UI_Key", 0, 0);
		icon.SetActive(false);
		GameObject text = Room.Add("Text", 0, 0);
		// At x 6 the closed door spans 5.5 to 6.5, so the player only touches it after walking
		// there.
		GameObject closedDoor = Doors(6);
		UnlockTheDoor door = closedDoor.AddComponent<UnlockTheDoor>();
		door.OpenDoor = m_openDoor;
		door.ClosedDoor = closedDoor;
		// The key at (3, 0) is tapped, and the player is given 3 s to reach it.
		GameObject key = Room.Add("Key", 3, 0);
		key.AddComponent<BoxCollider2D>();
		key.AddComponent<DestroyOnPlayerTrigger_Key>().KeyIcon = icon;

		Room.Tap(3, 0);
		Host.Run(3);
		Assert.True(keySound.isPlaying);
		Assert.True(icon.activeSelf);
		Assert.True(door.isKeyActive);
		Assert.False(text.activeSelf);
		Assert.True(key == null);

		Room.Tap(6, 0);
		Host.Run(4);
		Assert.False(icon.activeSelf);
		Assert.True(closedDoor.GetComponent<AudioSource>().isPlaying);
		Near(new Vector3(6, 0), m_openDoor.transform.position);
		Near(new Vector3(6, 5), closedDoor.transform.position);
		Assert.True(m_openDoor.GetComponent<Animator>().GetBool("Open"));

		// touched again where it now stands, it stays open
		player.transform.position = new Vector3(6, 4.2f);
		Host.Step(1 / 60.0f);
		Near(new Vector3(6, 0), m_openDoor.transform.position);
	}

	[Fact]
	public void WithoutTheKeyTheDoorStaysShut () {
		Room.Build();
		// The key icon is left active here, yet the door is expected to stay shut.
		Room.Add("UI_Key", 0, 0);
		// At x 0.9 the closed door spans 0.4 to 1.4 and overlaps the player's box, which ends at
		// 0.5. The touch therefore happens on the first frame.
		GameObject closedDoor = Doors(0.9f);
		UnlockTheDoor door = closedDoor.AddComponent<UnlockTheDoor>();
		door.OpenDoor = m_openDoor;
		door.ClosedDoor = closedDoor;
		Host.Step(1 / 60.0f);
		Near(new Vector3(0.9f, 0), closedDoor.transform.position);
		Assert.False(closedDoor.GetComponent<AudioSource>().isPlaying);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheOtherDoorOpensOnAnyTouchOnce (bool keyHeld) {
		GameObject player = Room.Build();
		GameObject icon = Room.Add("UI_Key", 0, 0);
		// The same steps run with the key icon shown and with it hidden. The icon is expected to
		// end up hidden either way.
		icon.SetActive(keyHeld);
		GameObject closedDoor = Doors(0.9f);
		UnlockTheOtherDoor door = closedDoor.AddComponent<UnlockTheOtherDoor>();
		door.OpenDoor = m_openDoor;
		door.ClosedDoor = closedDoor;
		Host.Step(1 / 60.0f);
		Assert.False(icon.activeSelf);
		Assert.True(closedDoor.GetComponent<AudioSource>().isPlaying);
		Near(new Vector3(0.9f, 0), m_openDoor.transform.position);
		Near(new Vector3(0.9f, 5), closedDoor.transform.position);
		Assert.True(m_openDoor.GetComponent<Animator>().GetBool("Open"));

		// touched again where it now stands, it stays open
		Host.Step(1 / 60.0f);
		player.transform.position = new Vector3(0.9f, 4.2f);
		Host.Step(1 / 60.0f);
		Near(new Vector3(0.9f, 0), m_openDoor.transform.position);
	}
}
