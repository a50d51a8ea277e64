/*
 * Checks the gear button's pause cycle. A tap stops time, shows the menu tagged pauseTag and mutes
 * both audio sources. The menu's buttons either resume everything or request a quit.
 */
using UnityEngine;
using Xunit;

// The gear, the pause menu and its buttons.
public class PauseTests : SceneTest {
	[Fact]
	public void GearPausesContinueResumesQuitQuits () {
		GameObject menu = Room.Add("PauseMenu", 0, 0, "pauseTag");
		PauseManager_v2 buttons = menu.AddComponent<PauseManager_v2>();
		AudioSource music = Room.Add("Music", 0, 0).AddComponent<AudioSource>();
		AudioSource tapping = Room.Add("Tapping", 0, 0).AddComponent<AudioSource>();
		GameObject gear = Room.Add("PauseButton(Gear)", 8, 4);
		gear.AddComponent<BoxCollider2D>();
		PauseMenu pause = gear.AddComponent<PauseMenu>();
		pause.Audio1 = music.gameObject;
		pause.Audio2 = tapping.gameObject;
		Host.Step(1 / 60.0f);
		// After the first frame the menu is hidden, even though it was created active.
		Assert.False(menu.activeSelf);

		Room.Tap(8, 4);
		Assert.Equal(0, Time.timeScale);
		Assert.True(menu.activeSelf);
		Assert.True(music.mute && tapping.mute);

		// ExitPause undoes all three effects of the tap, checked after one frame.
		buttons.ExitPause();
		Host.Step(1 / 60.0f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu.activeSelf);
		Assert.False(music.mute || tapping.mute);

		// the gear toggles
		Room.Tap(8, 4);
		Room.Tap(8, 4);
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu.activeSelf);

		buttons.QuitGame();
		// The quit is only recorded on Host, so the test process keeps running.
		Assert.True(Host.QuitRequested);
	}
}
