/*
 * Builds a room in which standing in a trigger brings a chasing ghost in from a spawn point, then
 * checks how a bell tap drives it away and how long the bell stays spent. Haunt wires the trigger,
 * ghost and bell together, and each test drives them with taps and simulated seconds.
 */
using UnityEngine;
using Xunit;

// The ghost: where it spawns, how it chases, and the bell that scares it.
public class GhostTests : SceneTest {
	// the player stands in the ghost's trigger, beside the bell that scares it
	static GameObject Haunt () {
		Room.Build();
		GameObject ghost = Room.Add("Ghost", 0, 0, "Enemy");
		ghost.AddComponent<Chaser>();
		// The ghost starts hidden, so its being active after the first frame shows that the
		// trigger spawned it.
		ghost.SetActive(false);
		GameObject trigger = Room.Add("GhostTrigger", 0.5f, 0);
		trigger.AddComponent<BoxCollider2D>().isTrigger = true;
		GhostSpawnTrigger spawner = trigger.AddComponent<GhostSpawnTrigger>();
		spawner.Ghost = ghost;
		spawner.Spawn = Room.Add("Spawn", 4, 0);
		GameObject bell = Room.Add("Bell", -0.8f, 0);
		bell.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		bell.AddComponent<BoxCollider2D>();
		bell.AddComponent<PlayerRangeChecker>();
		bell.AddComponent<Bell_AffectsGhost>().Ghost = ghost;
		return ghost;
	}

	[Fact]
	public void GhostSpawnsChasesAndFleesTheBellForAWhile () {
		GameObject ghost = Haunt();
		Host.Step(1 / 60.0f);
		Assert.True(ghost.activeSelf);
		// Spawning places it at the spawn point's x and y, with a z of -2.
		Near(new Vector3(4, 0, -2), ghost.transform.position);

		Host.Run(1);
		float x = ghost.transform.position.x;
		// From x of 4 it closes about one unit in a second toward the player at the origin.
		Assert.InRange(x, 2.9f, 3.1f);

		Room.Tap(-0.8f, 0);
		Host.Run(1);
		Assert.True(ghost.transform.position.x > x + 0.9f);
		Host.Run(2.5f);
		x = ghost.transform.position.x;
		Host.Run(0.5f);
		// About three and a half seconds after the tap, it is heading back toward the player.
		Assert.True(ghost.transform.position.x < x - 0.4f);
		Assert.Equal(-2, ghost.transform.position.z);
	}

	[Fact]
	public void BellCannotScareTheGhostAgainForThreeSeconds () {
		GameObject ghost = Haunt();
		Host.Run(1);
		Room.Tap(-0.8f, 0);
		Host.Run(1);
		// This second tap comes one second after the first, inside the wait, so the ghost still
		// turns back on the first tap's schedule below.
		Room.Tap(-0.8f, 0);
		Host.Run(2.5f);
		float x = ghost.transform.position.x;
		Host.Run(0.5f);
		Assert.True(ghost.transform.position.x < x);

		// Some four and a half seconds after the first tap, the bell works again and the ghost
		// moves away.
		Room.Tap(-0.8f, 0);
		x = ghost.transform.position.x;
		Host.Run(0.5f);
		Assert.True(ghost.transform.position.x > x);
	}
}
