/*
 * Runs the gameplay HUD. Each frame it recomputes the score from the player's forward position. It
 * also counts coins, switches between two quality presets, pauses by zeroing the time scale, and
 * shows the game-over screen after trying the ad sources in turn. Start resets the time scale,
 * logs the screen, initializes ads and loads interstitials two seconds later. ShowGameOverPopup is
 * invoked by GameManager one second after a game over.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class GamePlayGUI : MonoBehaviour {

	public static GamePlayGUI instance;
	internal int score;
	public int coinsCollected=0;
	public GameObject gameOverScreenPrefab;
	public GameObject pausePrefab;
	public GameObject pauseButton;
	public GameObject ScorePanel;
	public GameObject CoinsPanel;
	public GameObject PausePanel;
	public GameObject PauseScore;
	public GameObject SantaAnim;
	public GameObject Player;
	public GameObject background;
	public TextMesh scoreText;
	public TextMesh coinText;
	public GameObject tapToStart;

	public GameObject highQToggle;
	public bool isHighQ = false;

	public GoogleAnalyticsV4 ga;

	void Awake()
	{
		instance=this;
	}


	void Start () 
	{


		QualitySettings.shadowDistance = 100;
		// Time scale is global and outlives a scene load, so a reload made while paused would
		// otherwise start frozen.
		Time.timeScale = 1.0f;
	
		//===/* Google Analytics */===

		ga = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
		ga.LogScreen("Gameplay");

		
		//===/* UnityAds Init */===
		
		if (!Advertisement.isInitialized)
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		
		scoreText.text="0";
		coinText.text="0";

		Invoke ("LoadAdmob",2);
	}

	public void LoadAdmob ()
	{

		//===/* CHARTBOOST */===
		Chartboost.cacheInterstitial (CBLocation.Default);

		//===/* ADMOB */===
		GameObject.Find("_Controller").GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
	}


	internal void OnCoinCollected()
	{
		coinsCollected++;
		// The count only rises, and it returns to zero only when a scene reload recreates this
		// component.
		coinText.text=coinsCollected.ToString();

	}


	public void QualityToggle()
	{
		// Each call flips between two presets: shadows, anisotropic filtering and fog all on, or
		// all off. The UI toggle is set to match the flag.
		if (isHighQ == false)
		{
			isHighQ = true;
			highQToggle.GetComponent<Toggle>().isOn = true;
			GameObject.Find("Directional light").GetComponent<Light>().shadows = LightShadows.Hard;
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			RenderSettings.fog = true;
		}
		else if (isHighQ == true)
		{
			isHighQ = false;
			highQToggle.GetComponent<Toggle>().isOn = false;
			GameObject.Find("Directional light").GetComponent<Light>().shadows = LightShadows.None;
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			RenderSettings.fog = false;
		}
	}

	void Update () 
	{
		// The score is the distance along z minus 2, truncated toward zero. For example, z=57.9
		// gives 55, and any z below 3 clamps to 0. It runs every frame in every state.
		score=(int)(PlayerScript.instance.transform.position.z-2);

		score=Mathf.Max(0,score);
		
		scoreText.text=score.ToString();	
	}

	internal void OnGameStart()
	{
		scoreText.gameObject.SetActive(true);
		tapToStart.SetActive(false);
		GameObject.Find("PANDA1").GetComponent<Transform>().localPosition=new Vector3(0,-0.59f,0);
	}

	public void MainMenuButtonClicked()
	{
		Application.LoadLevel ("Main Menu");
	}

	public void RestartButtonClicked()
	{
		GameObject.Find("Button Tap Sound").GetComponent<AudioSource>().Play();
		// Reloading the current scene rebuilds every component, which clears the score, the coins
		// and the power-up state.
		Application.LoadLevel(Application.loadedLevel);
	}

	internal void ShowGameOverPopup()
	{
		ga.LogScreen("LevelFailed");

		//===/* ADS */===


		if (Advertisement.IsReady()) 
		{
			Advertisement.Show();
		} 
		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
			
		} 
		else 
		{	
			GameObject.Find("_Controller").GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		}

		//===/* UI */===
		pauseButton.SetActive(false);
		background.SetActive(true);
		PausePanel.SetActive(false);
		gameOverScreenPrefab.SetActive(true);

	}

	public void PauseGame()
	{
		GameObject.Find("Button Tap Sound").GetComponent<AudioSource>().Play();
		// Time scale serves as the pause flag, 0 for paused and 1 for running. Any other value
		// leaves only the tap sound playing.
		if (Time.timeScale == 0) 
		{
			GameObject.Find("_Controller").GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
			PausePanel.SetActive (false);
			Time.timeScale = 1f;

		} 
		else if (Time.timeScale == 1) 
		{
			GameObject.Find("_Controller").GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
			// Another interstitial is requested right after showing one, so the next pause or game
			// over has one loaded.
			GameObject.Find("_Controller").GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
			PausePanel.SetActive(true);
			Time.timeScale = 0f;
		}
	}
 
}
