/*
 * Checks movement by input. A tap walks the player along one axis with a marker and guide line. A
 * quick tap stops a walk, and a drag slides one tile step unless a collider is met. GameStats,
 * read from GameMaster.instance, counts moves and seconds into scores.
 */
using UnityEngine;
using Xunit;

// Walking by taps and drags, and the moves and seconds it counts.
public class WalkTests : SceneTest {
	[Fact]
	public void TapOnGroundWalksThePlayerThereAlongItsLongerAxis () {
		GameObject player = Room.Build();
		GameObject marker = GameObject.FindWithTag("Target");
		LineRenderer line = player.GetComponent<LineRenderer>();
		Room.Tap(3, 1);
		// The tap at (3,1) differs by 3 in x and 1 in y, so the walk runs along x and y drops to
		// 0.
		Host.Run(1);

		// on its way: the marker pulses on the destination, the line leads to it
		Near(new Vector3(3, 0, 0.1f), marker.transform.position);
		Assert.InRange(marker.transform.localScale.x, 0.7f, 1.0f);
		Assert.True(line.enabled);
		Near(player.transform.position, line.GetPosition(0));
		Near(marker.transform.position, line.GetPosition(1));
		// Walking along x gives an hSpeed of about 1 and a vSpeed of 0.
		Assert.InRange(player.GetComponent<Animator>().GetFloat("hSpeed"), 0.9f, 1.1f);
		Assert.Equal(0, player.GetComponent<Animator>().GetFloat("vSpeed"));

		Host.Run(3);
		Near(new Vector3(3, 0), player.transform.position);
		Assert.Equal(1, GameMaster.instance.stats.amtMoves);
		Assert.False(line.enabled);
		// On arrival the line turns off and the marker is parked at (-1000,-1000).
		Near(new Vector3(-1000, -1000, 0.1f), marker.transform.position);
	}

	[Fact]
	public void TwoWalksCountTwoMovesAndTheSecondsAndTheScoreFalls () {
		Room.Build();
		GameStats stats = GameMaster.instance.stats;
		Room.Tap(2, 0);
		Host.Run(3);
		float scoreAfterOneWalk = stats.calcScore();
		float timeScoreAfterOneWalk = stats.calcTimeScore();
		// From (2,0) to (2,2) only y differs, so the second walk runs along y.
		Room.Tap(2, 2);
		Host.Run(3);

		Assert.Equal(2, stats.amtMoves);
		// Six simulated seconds are counted, within a tenth.
		Assert.InRange(stats.elapsedSeconds, 6.0f, 6.1f);
		// Two moves give a move score of 0.5.
		Assert.Equal(0.5f, stats.calcMoveScore());
		Assert.True(stats.calcTimeScore() < timeScoreAfterOneWalk);
		Assert.True(stats.calcScore() < scoreAfterOneWalk);
	}

	[Fact]
	public void QuickTapOnTheSlidingPlayerStopsIt () {
		GameObject player = Room.Build();
		Room.Tap(4, 0);
		Host.Run(1);
		float x = player.transform.position.x;
		// Tapping where the player now stands, about x of 1, stops it within a tenth of a unit.
		Room.Tap(x, 0);
		Host.Run(2);
		Assert.InRange(player.transform.position.x, x, x + 0.1f);
	}

	[Fact]
	public void QuickDragSlidesThePlayerAsQuicklyWhenDragSpeedCounts () {
		GameObject player = Room.Build();
		player.GetComponent<MainCharacterMovement>().m_isAffectedByDragSpeed = true;
		// With drag speed counting, a two-unit drag upward covers its half-unit step within a
		// tenth of a second.
		Room.Drag(0, 0, 0, 2);
		Host.Run(0.1f);
		Near(new Vector3(0, 0.5f), player.transform.position);

		// a walk keeps its own speed
		Room.Tap(3, 0.5f);
		Host.Run(1);
		// The walk then goes at about one unit a second, not at the drag's speed.
		Assert.InRange(player.transform.position.x, 0.9f, 1.1f);
	}

	[Fact]
	public void SlideStopsWhenThePlayerMeetsAnotherCollider () {
		GameObject player = Room.Build();
		Room.Add("Wall", 1.2f, 0).AddComponent<BoxCollider2D>();
		// A two-unit drag to the right, toward the wall at x of 1.2.
		Room.Drag(0, 0, 2, 0);
		Host.Run(1);
		// its edge met the wall's at 0.7, before the tile step's 0.5
		Assert.InRange(player.transform.position.x, 0.15f, 0.25f);
	}

	[Fact]
	public void ThePlayersTouchBoxGrowsAboutItsCentre () {
		GameObject player = Room.Build();
		// a drag from the touch box slides the player one tile step
		Room.Drag(-1.4f, 0, -1.4f, 2);
		Host.Run(1);
		Near(new Vector3(0, 0.5f), player.transform.position);

		// Two units left of the player lies outside its touch box, so this tap walks it there.
		Room.Tap(-2, 0.5f);
		Host.Run(3);
		Near(new Vector3(-2, 0.5f), player.transform.position);
	}
}
