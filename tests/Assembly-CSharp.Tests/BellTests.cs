/*
 * Checks bells and the bell wire in a room made by Room.Build, with the player at the origin. Each
 * test adds its own objects, then plays taps or presses through Host and asserts on colours,
 * sounds and removed objects. A tap takes two frames, so a press reaches the nearest collider
 * under the point on the first frame, and the release reaches the same object on the second.
 */
using UnityEngine;
using Xunit;

// Bells that clear the way, and the bell wire.
public class BellTests : SceneTest {
	// a small bell that removes its own barrier
	static BellTap Bell (float x, float y) {
		// The barrier has no collider, so no tap or contact reaches it. BellTap's reference is its
		// only link to the bell.
		GameObject barrier = Room.Add("Barrier", 5, 5);
		barrier.AddComponent<BellAffectsThis>();
		GameObject bell = Room.Add("Bell", x, y);
		// At half scale the bell's box is 0.5 by 0.5. A bell at (0.8, 0) spans x 0.55 to 1.05,
		// which is clear of the player's 1 by 1 box at -0.5 to 0.5. So a tap at 0.8 hits the bell
		// and not the player, and the two start with no contact.
		bell.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		bell.AddComponent<BoxCollider2D>();
		bell.AddComponent<SpriteRenderer>();
		bell.AddComponent<AudioSource>();
		bell.AddComponent<PlayerRangeChecker>();
		bell.AddComponent<MouseTouchController>();
		BellTap tap = bell.AddComponent<BellTap>();
		tap.m_bellTriggersThisObject = barrier;
		return tap;
	}

	[Fact]
	public void BellInRangeIsHighlightedAndATapRemovesWhatItAffects () {
		Room.Build();
		BellTap bell = Bell(0.8f, 0);
		GameObject barrier = bell.m_bellTriggersThisObject;
		// One frame runs Start and Update, so the range colour is set before it is read.
		Host.Step(1 / 60.0f);
		Assert.Equal(Color.green, bell.GetComponent<SpriteRenderer>().color);

		Room.Tap(0.8f, 0);
		Host.Run(0.1f);
		Assert.True(bell.GetComponent<AudioSource>().isPlaying);
		// A removed object compares equal to null here, so this asserts the barrier is gone.
		Assert.True(barrier == null);
	}

	[Fact]
	public void TapDoesNothingOutOfRangeInCooldownOrOncePlayed () {
		Room.Build();
		BellTap far = Bell(3, 0);
		BellTap cooling = Bell(0.8f, 0);
		// The cooldown is set before the first frame, so this bell is already cooling when it is
		// tapped.
		cooling.m_cooldownSecondsLeft = 3;
		// At (0, 0.8) this bell's box spans y 0.55 to 1.05, just above the player's box.
		BellTap played = Bell(0, 0.8f);
		Host.Step(1 / 60.0f);
		Assert.Equal(Color.white, far.GetComponent<SpriteRenderer>().color);

		// None of the three bells' boxes overlap, so each tap reaches only the bell under it.
		Room.Tap(3, 0);
		Room.Tap(0.8f, 0);
		Room.Tap(0, 0.8f);
		Host.Run(0.1f);
		Assert.False(far.GetComponent<AudioSource>().isPlaying);
		Assert.False(cooling.GetComponent<AudioSource>().isPlaying);
		Assert.True(far.m_bellTriggersThisObject != null);
		Assert.True(cooling.m_bellTriggersThisObject != null);

		// the sound ends; after the cooldown a second tap is not played
		played.GetComponent<AudioSource>().Stop();
		// Four seconds is longer than the 3 s the cooling bell was given. Even so, the assertion
		// expects a bell that has played once to stay silent.
		Host.Run(4);
		Room.Tap(0, 0.8f);
		Host.Run(0.1f);
		Assert.False(played.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PressingTheWireMovesItToTheNewBellAndReleasingBringsItBack () {
		Room.Build();
		GameObject original = Room.Add("OriginalWire", 1, 2);
		GameObject newWire = Room.Add("NewWire", -16, 0);
		GameObject bell = Room.Add("Bell", 0.8f, 0);
		bell.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		bell.AddComponent<BoxCollider2D>();
		bell.AddComponent<PlayerRangeChecker>();
		// This bell has no MouseTouchController or BellTap. The press and release messages go
		// straight to BellWireConveyance.
		BellWireConveyance wire = bell.AddComponent<BellWireConveyance>();
		wire.OriginalWire = original;
		wire.NewWire = newWire;

		// Press and Release are sent one frame apart, rather than through Room.Tap, so the swapped
		// positions can be read while the finger is still down.
		Host.Press(0.8f, 0);
		Host.Step(1 / 60.0f);
		Near(new Vector3(1, 2), newWire.transform.position);
		Near(new Vector3(-16, 0), original.transform.position);
		Host.Release(0.8f, 0);
		Host.Step(1 / 60.0f);
		Near(new Vector3(1, 2), original.transform.position);
		Near(new Vector3(-16, 0), newWire.transform.position);
	}
}
