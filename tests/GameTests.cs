/*
 * Drives the game through Host.Load and Host.Run text commands, then checks the returned state
 * line, component fields and static values. Each test loads a scene, which clears Engine's objects
 * and routines, but statics such as Engine.quit, Enemy.score and PlayerPrefs live on between
 * tests. Frame counts follow from Engine.frame of 1/64 s: wait t runs Ceiling(64t) frames, and a
 * click, key or press runs one.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so this resets the two statics the assertions
	/// rely on; PlayerPrefs is not reset.
	/// </summary>
	public GameTests() {
		Engine.quit = false;
		Enemy.score = 0;
	}

	static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	[Fact]
	public void MenuButtonsLoadScenesAndQuit() {
		Host.Load("Menu");
		Enemy.score = 5;
		Assert.StartsWith("Main", Host.Run("press UI loadPlay"));
		Assert.Equal(0, Enemy.score);
		Assert.StartsWith("Menu", Host.Run("press UI loadMenu"));
		Host.Run("press UI quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MuteTogglesSound() {
		Host.Load("Menu");
		Host.Run("press UI MuteToggle");
		Assert.Equal((0f, 0f), (AudioListener.volume, PlayerPrefs.GetFloat("music")));
		Host.Run("press UI MuteToggle");
		Assert.Equal((1f, 1f), (AudioListener.volume, PlayerPrefs.GetFloat("music")));
	}

	[Fact]
	public void MenuRequestsSmartBannerAtBottom() {
		Host.Load("Menu");
		BannerView b = BannerView.loaded;
		Assert.Equal(("YOUR_ADMOB_APP_ID", "YOUR_ADMOB_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom), (MobileAds.appId, b.adUnitId, b.size, b.position));
	}

	[Fact]
	public void ClickThrowsKnifeMovesPlayerAndCountsDown() {
		Host.Load("Main");
		// This click and 48 more leave one knife of the 50, so the 50th click loads GameOver.
		Assert.Matches("Knives Left: 49\" .* player=.0.09,-4. knives=1 ", Host.Run("click 2 -4"));
		Assert.True(Find<AudioSource>("Player").isPlaying);
		for (int i = 0; i < 48; i++) Host.Run("click 2 -4");
		Assert.StartsWith("GameOver", Host.Run("click 2 -4"));
	}

	[Fact]
	public void KnifeFliesUpSpinning() {
		Host.Load("Main");
		Host.Run("click 0 0");
		Transform knife = GameObject.Find("knife(Clone)").transform;
		// wait 0.25 runs 16 frames, and the y angle must grow by 25 over the next 16.
		Host.Run("wait 0.25");
		float spin = knife.rotation.eulerAngles.y;
		Host.Run("wait 0.25");
		Assert.Equal(-1, knife.position.y);
		Assert.Equal(spin + 25, knife.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void KnifeHitDestroysEnemyScoresAndPlaysEffectOnce() {
		Host.Load("Main");
		GameObject enemy = (GameObject)Object.Instantiate(Find<Spawn>("Spawner").enemy, new Vector3(0, -3, 0), Quaternion.identity);
		// It falls onto the player first, which scores nothing, and then meets the knife.
		Assert.Contains("Score: 0\"", Host.Run("click 0 -4"));
		// The click ran one frame, so a drop of 3 × Engine.frame is a fall of 3 units per second.
		Assert.Equal(-3 - 3 * Engine.frame, enemy.transform.position.y);
		Assert.Contains("Score: 1\"", Host.Run("wait 0.01"));
		Assert.Equal(1, PlayerPrefs.GetInt("FinalScore"));
		Assert.False(Engine.objects.Exists(o => o == enemy || o.name == "knife(Clone)"));
		Assert.False(Find<ParticleSystem>("effect(Clone)").loop);
		// 64 frames, a full second, after which the effect's copy must be gone.
		Host.Run("wait 1");
		Assert.Null(GameObject.Find("effect(Clone)"));
	}

	[Fact]
	public void SpawnDropsEnemyAtOnceThenEverySpawnTime() {
		Assert.EndsWith("enemies=1", Host.Load("Main"));
		Assert.InRange(GameObject.Find("enemy(Clone)").transform.position.x, -4, 4);
		// Stopping the repeating Enemy call on Spawncs leaves only Spawn's drops in the count over
		// the 128 frames below.
		Find<Spawncs>("Spawner").CancelInvoke("Enemy");
		Assert.EndsWith("enemies=2", Host.Run("wait 2"));
	}

	[Fact]
	public void SpawncsEndsGameAfter150Enemies() {
		Host.Load("Main");
		// wait 50 runs 3200 frames.
		Assert.StartsWith("GameOver timeScale=1", Host.Run("wait 50"));
	}

	[Fact]
	public void CountdownTicksPausesAndEndsGame() {
		Host.Load("Main");
		Assert.Contains("Time=\"59\"", Host.Run("wait 1.1"));
		Assert.StartsWith("Main timeScale=0", Host.Run("press Time Paused"));
		Assert.StartsWith("Main timeScale=1", Host.Run("press Time Paused"));
		// With one second left, the 64 frames of wait 1 end the countdown.
		Find<Count>("Time").timeleft = 1;
		Assert.StartsWith("GameOver timeScale=0", Host.Run("wait 1"));
	}

	[Fact]
	public void PauseStopsCountdownAndSpawnersUntilResumed() {
		Host.Load("Main");
		Host.Run("press UI Paused");
		Assert.Null(GameObject.Find("PauseButton"));
		// Frame adds frame × timeScale to Time.time, so at timeScale 0 no WaitForSeconds comes
		// due: the clock stays at 60 and no second enemy drops.
		Assert.Matches("Time=\"60\" panel=True .* enemies=1$", Host.Run("wait 3"));
		Assert.Contains("timeScale=1", Host.Run("press UI Resume"));
		Assert.NotNull(GameObject.Find("PauseButton"));
	}

	[Fact]
	public void GameOverShowsSavedFinalScore() {
		PlayerPrefs.SetInt("FinalScore", 7);
		Assert.Contains("FinalScoreText=\"7\"", Host.Load("GameOver"));
	}

	[Fact]
	public void EscapeQuitsFromPlayScene() {
		Host.Load("Main");
		Host.Run("key Escape");
		Assert.True(Engine.quit);
	}
}
