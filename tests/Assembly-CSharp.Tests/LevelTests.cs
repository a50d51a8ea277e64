/*
 * Checks scene changes read through Host.LoadedLevel. An enemy reaching the player loads a game
 * over screen. A doorway fades a black sprite in before loading its level. Buttons and stairs load
 * named levels, and only the first ConstantsManager survives a level change.
 */
using UnityEngine;
using Xunit;

// Game over and the ways from one level to another.
public class LevelTests : SceneTest {
	[Fact]
	public void EnemyTouchingThePlayerEndsTheGame () {
		GameObject player = Room.Build();
		player.AddComponent<PlayerEnemyInteraction>();
		GameObject ghost = Room.Add("Ghost", 3, 0, "Enemy");
		ghost.AddComponent<BoxCollider2D>().isTrigger = true;
		ghost.AddComponent<Chaser>();
		// The chaser starts three units away, so at about a unit a second it reaches the player
		// within three seconds.
		Host.Run(3);
		Assert.Equal("UI_GameOverScreen", Host.LoadedLevel);

		// Reset empties the scene, so the second death script is tested without the first.
		Host.Reset();
		player = Room.Build();
		player.AddComponent<PlayerDeath_HouseIntro>();
		// Placed half a unit away and already touching, so a single frame is enough for the death
		// to load its screen.
		Room.Add("Ghost", 0.5f, 0, "Enemy").AddComponent<BoxCollider2D>().isTrigger = true;
		Host.Step(1 / 60.0f);
		Assert.Equal("UI_GameOver_Intro", Host.LoadedLevel);
	}

	[Fact]
	public void TouchingTheDoorwayFadesToBlackThenLoadsItsLevel () {
		Room.Build();
		SpriteRenderer black = Room.Add("Fade", 0, 0, "FadeToBlack").AddComponent<SpriteRenderer>();
		black.color = new Color(0, 0, 0, 0);
		GameObject doorway = Room.Add("Doorway", 2, 0);
		doorway.AddComponent<BoxCollider2D>();
		doorway.AddComponent<LoadScene_Uniform>().LevelName = "Proto2_House_Floor_2";

		// the player meets it after a second
		Room.Tap(2, 0);
		Host.Run(2.5f);
		// About a second and a half after contact the fade is roughly half done, and the load is
		// still waiting on it.
		Assert.InRange(black.color.a, 0.4f, 0.6f);
		Assert.Null(Host.LoadedLevel);
		Host.Run(2);
		// Within two more seconds the doorway's level has loaded.
		Assert.Equal("Proto2_House_Floor_2", Host.LoadedLevel);
	}

	[Fact]
	public void ButtonsAndStairsLoadTheirLevelsAndConstantsStayOne () {
		GameObject play = Room.Add("PlayButton", 0, 0);
		play.AddComponent<BoxCollider2D>();
		play.AddComponent<ChangeLevelFromUI>().LevelName = "Proto3_Level1";
		Room.Tap(0, 0);
		// The tap loads the level at once, with no frame step in between.
		Assert.Equal("Proto3_Level1", Host.LoadedLevel);
		// as a UI button calls it
		Room.Add("Back", 0, 0).AddComponent<ChangeLevel>().LoadScene("UI_MainMenu");
		// The call's result is checked after one frame.
		Host.Step(1 / 60.0f);
		Assert.Equal("UI_MainMenu", Host.LoadedLevel);

		Room.Build();
		// Kept so it can be compared with the instance left after the next level is built.
		ConstantsManager constants = ConstantsManager.instance;
		GameObject stairs = Room.Add("Stairs", 0.9f, 0);
		stairs.AddComponent<BoxCollider2D>();
		// The stairs overlap the player, so one frame is enough to load.
		stairs.AddComponent<LoadLevel1>();
		Host.Step(1 / 60.0f);
		Assert.Equal("5_Store_Floor_1_After", Host.LoadedLevel);

		// the next level holds a ConstantsManager of its own, which gives way
		Room.Build();
		stairs = Room.Add("Stairs", 0.9f, 0);
		stairs.AddComponent<BoxCollider2D>();
		stairs.AddComponent<LoadLevel2>();
		Host.Step(1 / 60.0f);
		Assert.Equal("Proto2_House_Floor_2", Host.LoadedLevel);
		// The same instance and a single object left mean the newcomer was removed, not swapped
		// in.
		Assert.Same(constants, ConstantsManager.instance);
		Assert.Single(Object.FindObjectsOfType<ConstantsManager>());
	}
}
