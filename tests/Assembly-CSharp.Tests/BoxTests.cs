/*
 * Checks boxes the player pushes by dragging, each with a child halo. Every test builds the room,
 * places boxes whose 1 by 1 bounds clear the player's box at the origin, drags with Room.Drag, and
 * then reads positions and colours after some frames. Room.Drag holds the finger down for 0.1 s
 * before releasing at the end point.
 */
using UnityEngine;
using Xunit;

// Pushing boxes: PlayerControlledMovement, its halo and the zone that booms.
public class BoxTests : SceneTest {
	// a box the player can push from 2 units away, with its halo
	static GameObject Box (float x, float y) {
		GameObject box = Room.Add("Box", x, y, "DragBox");
		box.AddComponent<BoxCollider2D>();
		box.AddComponent<Rigidbody2D>();
		box.AddComponent<SpriteRenderer>();
		box.AddComponent<AudioSource>();
		box.AddComponent<MouseTouchController>();
		PlayerControlledMovement movement = box.AddComponent<PlayerControlledMovement>();
		movement.m_needsToBeCloseToPlayer = true;
		movement.m_reachableDistance = 2;
		movement.m_dragBounds.min = new Vector3(-10, -10, -1);
		// Both test boxes get the same ±10 bounds as the player.
		// BoxStaysInsideItsBoundsUnlessUnbounded narrows one side afterwards.
		movement.m_dragBounds.max = new Vector3(10, 10, 1);

		GameObject halo = Room.Add("Halo", 0, 0);
		// The halo starts at the origin, and only its parent link ties it to the box.
		halo.transform.parent = box.transform;
		halo.AddComponent<SpriteRenderer>();
		halo.AddComponent<ReachableCircleResizer>();
		return box;
	}

	[Fact]
	public void DragOnABoxInReachSlidesItSmoothlyOntoTheGrid () {
		Room.Build();
		// A box at (2, 0) spans x 1.5 to 2.5, so it does not touch the player. It is exactly 2
		// away, the reach limit, and the green check expects that distance to count as in reach.
		GameObject box = Box(2, 0);
		SpriteRenderer sprite = box.GetComponent<SpriteRenderer>();
		GameObject halo = GameObject.Find("Halo");
		Host.Step(1 / 60.0f);
		Assert.Equal(Color.green, sprite.color);

		Room.Drag(2, 0, 3, 0);
		Host.Run(0.2f);
		Assert.Equal(Color.blue, sprite.color);
		// Mid-slide, 0.2 s after release, x must lie strictly between the start 2 and the end 2.5.
		Assert.InRange(box.transform.position.x, 2.05f, 2.45f);

		Host.Run(1);
		// A one-unit drag ends half a unit on, at x 2.5. That is 2.5 from the player, beyond the
		// reach of 2, which is why the box turns red next.
		Near(new Vector3(2.5f, 0), box.transform.position);
		// now out of the player's reach
		Assert.Equal(Color.red, sprite.color);
		Assert.Equal(1, GameMaster.instance.stats.amtMoves);
		// the halo follows the box, sized to its reach
		Near(box.transform.position, halo.transform.position);
		// The halo's x and y scale equal the reach of 2, and its z scale is 0.
		Near(new Vector3(2, 2, 0), halo.transform.localScale);
		Assert.Equal(0.25f, halo.GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void BoxOutOfReachDoesNotMove () {
		Room.Build();
		// At (4, 0) the box is 4 away, twice the reach, so the drag is ignored.
		GameObject box = Box(4, 0);
		Room.Drag(4, 0, 5, 0);
		Host.Run(1);
		Near(new Vector3(4, 0), box.transform.position);
		Assert.Equal(Color.red, box.GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void QuickDragSlidesTheBoxAsQuicklyWhenDragSpeedCounts () {
		Room.Build();
		GameObject box = Box(2, 0);
		box.GetComponent<PlayerControlledMovement>().m_isAffectedByDragSpeed = true;
		Room.Drag(2, 0, 3, 0);
		Host.Run(0.1f);
		// With drag speed counting, the box is already at 2.5 after 0.1 s. Without it,
		// DragOnABoxInReachSlidesItSmoothlyOntoTheGrid shows it is still mid-slide 0.2 s after
		// release.
		Near(new Vector3(2.5f, 0), box.transform.position);
	}

	[Fact]
	public void BoxStaysInsideItsBoundsUnlessUnbounded () {
		Room.Build();
		GameObject bounded = Box(2, 0);
		// This box's bound of x 2.3 lies short of the 2.5 that a one-unit drag would reach.
		bounded.GetComponent<PlayerControlledMovement>().m_dragBounds.max = new Vector3(2.3f, 10, 1);
		GameObject unbounded = Box(0, 2);
		unbounded.GetComponent<PlayerControlledMovement>().m_dragBounds.max = new Vector3(10, 2.3f, 1);
		unbounded.GetComponent<PlayerControlledMovement>().m_isUnbounded = true;

		Room.Drag(2, 0, 3, 0);
		// A tap at (0, 2) hits only the second box. Its box spans y 1.5 to 2.5, and the player's
		// box ends at 0.5.
		Room.Drag(0, 2, 0, 3);
		Host.Run(1);
		Assert.InRange(bounded.transform.position.x, 2.0f, 2.3f);
		Near(new Vector3(0, 2.5f), unbounded.transform.position);
	}

	[Fact]
	public void BoxStopsWhenThePlayerWalks () {
		GameObject player = Room.Build();
		GameObject box = Box(2, 0);
		Room.Drag(2, 0, 3, 0);
		// Tapping empty ground at (-3, 0) sends the player walking away while the box has barely
		// moved.
		Room.Tap(-3, 0);
		Host.Run(1);
		Assert.InRange(box.transform.position.x, 2.0f, 2.1f);
		Assert.True(player.transform.position.x < -0.5f);
	}

	[Fact]
	public void BoxEnteringTheZonePlaysTheBoom () {
		Room.Build();
		GameObject box = Box(2, 0);
		// The zone spans x 2.9 to 3.9. The box starts at 1.5 to 2.5 and ends at 2 to 3, so they
		// first overlap during the slide. The box's Rigidbody2D lets Host report a trigger enter.
		GameObject zone = Room.Add("Zone", 3.4f, 0);
		zone.AddComponent<BoxCollider2D>().isTrigger = true;
		zone.AddComponent<PlaySoundOnTrigger>();
		AudioSource boom = Room.Add("BoomSound", 0, -5).AddComponent<AudioSource>();

		Room.Drag(2, 0, 3, 0);
		Host.Run(1);
		Assert.True(boom.isPlaying);
	}
}
