/*
 * Checks the chest's locks, the bells that break them and the key. ChestRoom sets the shared
 * player and manager fields that Bell and the tests then use, so it must run first. Taps go
 * through Room.Tap, and the delayed key is waited for with Host.Run.
 */
using UnityEngine;
using Xunit;

// The chest's two locks, broken by bells, and the key inside it.
public class ChestTests : SceneTest {
	GameObject m_player;
	GameObject m_manager;

	// the player stands where the key will come; the chest's bells lie around it
	GameObject ChestRoom () {
		m_player = Room.Build();
		// The player's box spans x -5.3 to -4.3 and y 2.7 to 3.7. The bells at (-4.0, 3.2) and
		// (-4.8, 4.0) sit 0.8 away with 0.5 by 0.5 boxes, so neither touches the player, and each
		// tap lands on a bell.
		m_player.transform.position = new Vector3(-4.8f, 3.2f);
		GameObject chest = Room.Add("Chest", -6, 4);
		chest.AddComponent<Animator>();
		m_manager = Room.Add("ChestManager", 0, 0);
		m_manager.AddComponent<ChestManager>().Chest = chest;
		// No variable keeps this sound. The test finds it again by name with GameObject.Find.
		Room.Add("ChestOpenSound", 0, 0).AddComponent<AudioSource>();
		return chest;
	}

	void Bell (float x, float y) {
		GameObject bell = Room.Add("Bell", x, y);
		bell.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		bell.AddComponent<BoxCollider2D>();
		bell.AddComponent<PlayerRangeChecker>();
		bell.AddComponent<BellLockCountPlusOne>().GameManager = m_manager;
	}

	[Fact]
	public void TwoBellsOpenTheChestAndItsKeyOpensTheStairs () {
		Animator chest = ChestRoom().GetComponent<Animator>();
		AudioSource keySound = Room.Add("KeySound", 0, 0).AddComponent<AudioSource>();
		GameObject icon = Room.Add("UI_Key", 0, 0);
		icon.SetActive(false);
		// The key starts far off at (10, 10) so that its move to the player can be seen.
		GameObject key = Room.Add("Key", 10, 10);
		key.AddComponent<BoxCollider2D>();
		KeyDestroy pickUp = key.AddComponent<KeyDestroy>();
		pickUp.TheChestManager = m_manager;
		pickUp.KeyIcon = icon;
		GameObject barrier = Room.Add("StairBarrier", 5, 0);
		GameObject back = Room.Add("BackToFloor1", 20, 20);
		Bell(-4.0f, 3.2f);
		Bell(-4.8f, 4.0f);

		Room.Tap(-4.0f, 3.2f);
		Assert.True(chest.GetBool("oneLockOpen"));
		Room.Tap(-4.8f, 4.0f);
		Assert.False(chest.GetBool("oneLockOpen"));
		Assert.True(chest.GetBool("bothLocksOpen"));
		Assert.True(GameObject.Find("ChestOpenSound").GetComponent<AudioSource>().isPlaying);
		Near(new Vector3(10, 10), key.transform.position);

		// 1.5 s later the key comes out, to the player
		Host.Run(1.6f);
		Assert.True(keySound.isPlaying);
		Assert.True(icon.activeSelf);
		Assert.True(key == null);
		Assert.True(barrier == null);
		// The way back is expected to move to (5.5, 3.3) once the key is taken.
		Near(new Vector3(5.5f, 3.3f), back.transform.position);
	}

	[Fact]
	public void ABellBreaksOneLockOnceAndOnlyInReach () {
		ChestRoom();
		Bell(-4.0f, 3.2f);
		// This bell is 2.8 away from the player, farther than the bells tapped in
		// TwoBellsOpenTheChestAndItsKeyOpensTheStairs.
		Bell(-2.0f, 3.2f);
		Room.Tap(-4.0f, 3.2f);
		Host.Run(1);
		// The first bell is tapped again after 1 s, so the expected count of 1 shows that a bell
		// breaks one lock only once.
		Room.Tap(-4.0f, 3.2f);
		Room.Tap(-2.0f, 3.2f);
		Assert.Equal(1, m_manager.GetComponent<ChestManager>().lockBreakCount);
	}
}
