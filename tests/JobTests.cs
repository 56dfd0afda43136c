/*
 * xUnit tests that rebuild the scene in the constructor before each test, drive it with direct
 * calls and frames of chosen length, and read state back from recorded fields. Statics such as
 * Game.bestScore and the ad flags survive Scene.Load, so the constructor resets them first.
 * GameObject.Find returns only active objects, so Get cannot reach hidden ones.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// One class, so the tests run one at a time on the shared scene and statics.
public class JobTests {

	static GamePlayGUI gui=>GamePlayGUI.instance;
	static PlayerPowerManager power=>PlayerPowerManager.instance;
	static PlayerScript player=>PlayerScript.instance;
	static AndroidGoogleAdsExample admob=>Get<AndroidGoogleAdsExample>("_Controller");
	static T Get<T>(string name)=>GameObject.Find(name).GetComponent<T>();
	static void Run(float seconds)=>MonoBehaviour.Frame(seconds);
	static bool Cached=>Chartboost.hasInterstitial(CBLocation.Default);

	public JobTests()
	{
		Advertisement.isInitialized=Advertisement.ready=false;
		// Showing the Chartboost interstitial empties its cache, so none carries over from an
		// earlier test.
		Chartboost.showInterstitial(CBLocation.Default);
		Game.bestScore=0;
		Scene.Load();
	}

	[Fact] public void LoadsTheScene()
	{
		Assert.True(Game.gameState==Game.GameState.Start && Get<Transform>("PANDA1").localPosition.y==0.7f && QualitySettings.shadowDistance==100);
		Assert.True(Time.timeScale==1 && Advertisement.isInitialized && gui.scoreText.text=="0" && gui.coinText.text=="0");
		Assert.Equal(["Gameplay"],Get<GoogleAnalyticsV4>("GAv4").screens);
		// One two-second frame, so every Invoke due within two seconds fires in it.
		Run(2);
		Assert.True(Cached && admob.loaded);
	}

	[Fact] public void TapStartsTheRunOnce()
	{
		GameManager.instance.StartGame();
		Assert.True(Game.gameState==Game.GameState.Playing && gui.scoreText.gameObject.activeSelf && !gui.tapToStart.activeSelf);
		Assert.Equal(-0.59f,Get<Transform>("PANDA1").localPosition.y);
		// Showing the prompt again and tapping a second time checks that a run already playing
		// ignores the tap.
		gui.tapToStart.SetActive(true);
		GameManager.instance.StartGame();
		Assert.True(gui.tapToStart.activeSelf);
	}

	[Fact] public void ScoreIsDistanceLessTwo()
	{
		GameManager.instance.StartGame();
		Run(0.05f);
		Assert.Equal(0,gui.score);
		Run(0.95f);
		// The two frames make one second; "48" is the distance covered less two, as the test name
		// states.
		Assert.Equal("48",gui.scoreText.text);
	}

	[Fact] public void CoinCounts()
	{
		gui.OnCoinCollected();
		Assert.True(gui.coinsCollected==1 && gui.coinText.text=="1");
	}

	[Fact] public void JetpackLastsPowerDurationFromTheLastPickup()
	{
		object Jetpack()=>(player.playerFBX.animation.playing,player.speedBoostDueToJetPack,player.jetPackObject.activeSelf,Get<Animator>("Prisoner").GetBool("Flying"),PowerUpGenerator.instance.isPowerOnScreen);
		PowerUpGenerator.instance.isPowerOnScreen=true;
		power.EnableJetPack();
		Run(0.1f);
		Assert.Equal(("Flying",2f,true,true,true),Jetpack());
		// StartCoroutine runs a coroutine's first step at once and each frame runs one more, so
		// one 0.1 s frame can leave two coins.
		Assert.Equal(2,GameManager.instance.numberOfUpperCoins);
		Run(5);
		power.EnableJetPack();
		// The second pickup comes at 5.1 s; the jetpack is still on at 12.0 s and off at 12.1 s,
		// so it ends between 6.9 and 7 s after that pickup.
		Run(6.9f);
		Assert.True(power.isJetpackEnabled);
		Run(0.1f);
		Assert.Equal(("Jump",1f,false,false,false),Jetpack());
	}

	[Fact] public void MagnetLastsPowerDurationFromTheLastPickup()
	{
		object Magnet()=>(player.playerFBX.animation.playing,player.magnetObject.activeSelf,PowerUpGenerator.instance.isPowerOnScreen);
		PowerUpGenerator.instance.isPowerOnScreen=true;
		power.EnableMagnet();
		Assert.Equal(("RunMagnet",true,true),Magnet());
		Run(5);
		power.EnableMagnet();
		// The magnet, picked again at 5 s, is likewise still on 6.9 s later and off 0.1 s after
		// that.
		Run(6.9f);
		Assert.True(power.isMagnetEnabled);
		Run(0.1f);
		Assert.Equal(("Run",false,false),Magnet());
	}

	[Fact] public void PauseShowsAdAndStopsTimers()
	{
		Run(2);
		power.EnableMagnet();
		gui.PauseGame();
		Assert.True(Get<AudioSource>("Button Tap Sound").isPlaying && admob.shown==1 && admob.loaded && gui.PausePanel.activeSelf && Time.timeScale==0);
		// With timeScale 0 this ten-second frame adds nothing to the clock, so no Invoke comes due
		// and the magnet is still on afterwards.
		Run(10);
		gui.PauseGame();
		Assert.True(power.isMagnetEnabled && admob.loaded && !gui.PausePanel.activeSelf && Time.timeScale==1);
	}

	[Fact] public void QualityToggles()
	{
		object Quality()=>(gui.highQToggle.GetComponent<Toggle>().isOn,Get<Light>("Directional light").shadows,QualitySettings.anisotropicFiltering,RenderSettings.fog);
		gui.QualityToggle();
		Assert.Equal((true,LightShadows.Hard,AnisotropicFiltering.Enable,true),Quality());
		gui.QualityToggle();
		Assert.Equal((false,LightShadows.None,AnisotropicFiltering.Disable,false),Quality());
	}

	[Fact] public void GameOverHappensOnceAndKeepsTheBestScore()
	{
		GameManager.instance.StartGame();
		Run(1);
		// A best of 40, below the run's 48, lets game over raise it and save 48.
		Game.bestScore=40;
		GameManager.instance.GameIsOver();
		Assert.True(Get<AudioSource>("Main Camera").mute && Get<AudioSource>("Game Over Sound").isPlaying && Get<AudioSource>("Player").isPlaying && !SoundFxManager.instance.gameMusic.isPlaying);
		Assert.True(Get<Animator>("PANDA1").GetBool("Dead") && Get<Transform>("PANDA1").localPosition.y==0.05f && Game.gameState==Game.GameState.GameOver);
		Assert.Equal(48,PlayerPrefs.GetInt("bestScore"));
		GameManager.instance.GameIsOver();
		Run(1);
		Assert.Equal(["Gameplay","LevelFailed"],Get<GoogleAnalyticsV4>("GAv4").screens);
		Assert.True(!gui.pauseButton.activeSelf && gui.background.activeSelf && !gui.PausePanel.activeSelf && gui.gameOverScreenPrefab.activeSelf);
		// Forcing Playing with a best of 100 above the score checks that a lower score does not
		// replace it.
		Game.gameState=Game.GameState.Playing;
		Game.bestScore=100;
		GameManager.instance.GameIsOver();
		Assert.Equal(100,Game.bestScore);
	}

	[Fact] public void GameOverAdFallsBackInOrder()
	{
		Run(2);
		// Each shown ad is used up, so successive popups fall to Unity Ads, then Chartboost, then
		// AdMob.
		Advertisement.ready=true;
		gui.ShowGameOverPopup();
		Assert.True(!Advertisement.IsReady() && Cached);
		gui.ShowGameOverPopup();
		Assert.True(!Cached && admob.shown==0);
		gui.ShowGameOverPopup();
		Assert.Equal(1,admob.shown);
	}

	[Fact] public void RestartLoadsTheLevelAfresh()
	{
		Game.bestScore=5;
		var tap=Get<AudioSource>("Button Tap Sound");
		GameManager.instance.StartGame();
		Time.timeScale=0;
		// Do reloads only for a level asked by index; tap still holds the old scene's sound, and
		// bestScore survives as a static.
		Scene.Do("restart");
		Assert.True(tap.isPlaying && Game.gameState==Game.GameState.Start && !gui.scoreText.gameObject.activeSelf && Game.bestScore==5 && Time.timeScale==1);
	}

	[Fact] public void MainMenuIsAskedFor()
	{
		gui.MainMenuButtonClicked();
		// The main menu is asked by name, which Do reports without reloading.
		Assert.Equal("Main Menu",Application.asked);
	}
}
