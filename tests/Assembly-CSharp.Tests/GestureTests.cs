/*
 * Checks how MouseTouchController reads taps, double taps and drags on a single box at (5, 5),
 * which spans 4.5 to 5.5 and lies far from the player. Room.Tap takes two frames, and the Host.Run
 * waits are chosen to fall before or after the double-click interval.
 */
using UnityEngine;
using Xunit;

// MouseTouchController's reading of taps and drags.
public class GestureTests : SceneTest {
	MouseTouchController Touchable () {
		Room.Build();
		GameObject box = Room.Add("Box", 5, 5);
		box.AddComponent<BoxCollider2D>();
		return box.AddComponent<MouseTouchController>();
	}

	[Fact]
	public void TapIsASingleFastClickUntilTheStateResets () {
		MouseTouchController touch = Touchable();
		Room.Tap(5.2f, 5);
		Assert.Equal(1, touch.getClickCount());
		Assert.True(touch.isFastClick());
		Assert.True(MouseTouchController.isMouseOverAny());
		// not single until the double click interval is over
		Assert.Equal(Vector3.zero, touch.getClickPos());
		Host.Run(0.3f);
		Assert.Equal(new Vector3(5.2f, 5, 0), touch.getClickPos());
		Host.Run(0.3f);
		Assert.Equal(0, touch.getClickCount());

		// The point (8, 0) is outside both the box and the player's box at the origin, so no
		// collider is under the finger.
		Room.Tap(8, 0);
		Assert.False(MouseTouchController.isMouseOverAny());
	}

	[Fact]
	public void SecondTapWithinTheIntervalIsADoubleClick () {
		MouseTouchController touch = Touchable();
		Room.Tap(5, 5);
		// This second tap comes two frames after the first, well inside the interval.
		Room.Tap(5.1f, 5.1f);
		Assert.Equal(2, touch.getClickCount());
		Host.Run(0.3f);
		Assert.Equal(new Vector3(5.1f, 5.1f, 0), touch.getClickPos());

		// too late for a double click
		Host.Run(0.3f);
		// After 0.6 s idle this tap starts fresh. The 0.3 s gap before the next tap is too long to
		// count as a double click.
		Room.Tap(5, 5);
		Host.Run(0.3f);
		Room.Tap(5, 5);
		Assert.Equal(1, touch.getClickCount());
	}

	[Fact]
	public void OnlyADragLongerThanTheMinimumIsADrag () {
		MouseTouchController touch = Touchable();
		Room.Drag(5, 5, 6, 5);
		Assert.True(touch.wasClickAndDrag());
		Vector3 start, end;
		touch.getDragStartAndEndPositions(out start, out end);
		Assert.Equal(new Vector3(5, 5, 0), start);
		// Press and Release build their points with z 0, so both ends carry z 0.
		Assert.Equal(new Vector3(6, 5, 0), end);

		touch.reset();
		// After reset, a drag of 0.1 units is short enough to read as a fast click instead.
		Room.Drag(5, 5, 5.1f, 5);
		Assert.False(touch.wasClickAndDrag());
		Assert.True(touch.isFastClick());
	}
}
