// The example host: does the engine's part for the gameplay scene.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scene {

	/// <summary>
	/// AddComponent runs Awake before returning, so singletons such as PlayerScript.instance are
	/// set as soon as Add returns.
	/// </summary>
	static T Add<T>(string name) where T:Component,new() { return new GameObject(name).AddComponent<T>(); }
	/// <summary>
	/// Inactive objects are skipped by Find and Frame, so they get no Start or Update until
	/// activated.
	/// </summary>
	static GameObject Hidden(string name) { var g=new GameObject(name); g.SetActive(false); return g; }

	// Sets up the scene afresh, as the engine does from the scene file, and runs its first frame.
	public static void Load()
	{
		// Drops the previous scene's objects and level request, so Find, Frame and Do see only
		// this load.
		GameObject.all.Clear();
		Application.asked=null;
		// Tests look these objects up by name, so the names must stay as written.
		Add<Animator>("PANDA1"); Add<AudioSource>("Main Camera"); Add<AudioSource>("Game Over Sound");
		Add<AudioSource>("Button Tap Sound"); Add<Light>("Directional light"); Add<Animator>("Prisoner");
		Add<GoogleAnalyticsV4>("GAv4"); Add<AndroidGoogleAdsExample>("_Controller");

		var player=Add<PlayerScript>("Player");
		var body=player.gameObject;
		body.AddComponent<PlayerAnimationController>();
		body.AddComponent<PlayerPowerManager>();
		body.AddComponent<AudioSource>();
		player.playerFBX=Add<Animation>("Player FBX").gameObject;
		player.jetPackObject=Hidden("Jetpack");
		player.magnetObject=Hidden("Magnet");

		var manager=Add<GameManager>("Game Manager");
		manager.player=body;
		var managers=manager.gameObject;
		managers.AddComponent<SoundFxManager>().gameMusic=managers.AddComponent<AudioSource>();
		// Works only after the line above, whose Awake set SoundFxManager.instance.
		SoundFxManager.instance.gameMusic.Play();
		managers.AddComponent<PowerUpGenerator>();
		managers.AddComponent<UpperCoinsScript>();

		var gui=Add<GamePlayGUI>("GUI");
		gui.scoreText=Add<TextMesh>("Score");
		gui.scoreText.gameObject.SetActive(false);
		gui.coinText=Add<TextMesh>("Coins");
		gui.tapToStart=new GameObject("Tap To Start");
		gui.highQToggle=Add<Toggle>("High Quality").gameObject;
		gui.pauseButton=new GameObject("Pause");
		gui.PausePanel=Hidden("Pause Panel");
		gui.background=Hidden("Background");
		gui.gameOverScreenPrefab=Hidden("Game Over Screen");
		// A zero step leaves the clock still but runs each active behaviour's Start and one
		// Update.
		MonoBehaviour.Frame(0);
	}

	// Runs a typed command and tells what a player sees; the current level, once asked for, loads afresh.
	public static string Do(string command)
	{
		var words=command.Split(' ');
		var gui=GamePlayGUI.instance;
		switch(words[0])
		{
			case "tap": GameManager.instance.StartGame(); break;
			case "coin": gui.OnCoinCollected(); break;
			case "jetpack": PlayerPowerManager.instance.EnableJetPack(); break;
			case "magnet": PlayerPowerManager.instance.EnableMagnet(); break;
			case "hit": GameManager.instance.GameIsOver(); break;
			case "pause": gui.PauseGame(); break;
			case "quality": gui.QualityToggle(); break;
			case "restart": gui.RestartButtonClicked(); break;
			case "menu": gui.MainMenuButtonClicked(); break;
			// Seconds become rounded frames of 1/30 s: "wait 0.5" plays 15 frames; zero or less
			// plays none.
			case "wait": for(int f=(int)Math.Round(float.Parse(words[1])*30); f>0; f--) MonoBehaviour.Frame(1/30f); break;
			// An unknown command reports no state and never reloads.
			default: return "unknown command: "+command;
		}
		// Built before any reload, so it reports what the command left, including the level asked.
		var seen=$"state {Game.gameState}, score {gui.score}, coins {gui.coinText.text}, best {Game.bestScore}, time scale {Time.timeScale}, "+
			$"animation {PlayerScript.instance.playerFBX.animation.playing}, upper coins {GameManager.instance.numberOfUpperCoins}, level asked {Application.asked}";
		// Only a level asked by index reloads; one asked by name, such as "Main Menu", is just
		// reported.
		if(Application.asked is int) Load();
		return seen;
	}

	static void Main()
	{
		Load();
		for(string line; (line=Console.ReadLine())!=null;)
			Console.WriteLine(Do(line));
	}
}
