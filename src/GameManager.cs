/*
 * Holds the run's tuning values and moves the shared game state from Start to Playing to GameOver.
 * Awake publishes the singleton, so other scripts can only reach it after that. StartGame hands
 * off to the gameplay UI. GameIsOver plays the death sounds and animation, saves the best score
 * and schedules the game-over popup.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;
	public Vector4 platformCurveAmount;
	public float[] lanePositions;
	public int powerDuration=7;

	public float jumpHeight=40;
	public float gravity=120;
	public float jetPackHeight =30f;
	public float playerStartSpeed=50;
	public float speedBoostDueToJetPack=2f;
	public float playerLeftRightSpeed=30;
	public float gapBetweenCoins=6;
	public int numberOfUpperCoins=0;

	public GameObject player;
	public GameObject pandaFBX;

	void Awake()
	{
		instance=this;
	}
	
	void Start () 
	{
		Game.gameState=Game.GameState.Start;
		GameObject.Find("PANDA1").GetComponent<Transform>().localPosition=new Vector3(0,0.7f,0);
	}

	internal void StartGame()
	{
		// Repeated start requests, such as several taps, return here, so OnGameStart runs once per
		// move into Playing.
		if(Game.gameState==Game.GameState.Playing)
			return;
		
		Game.gameState=Game.GameState.Playing;

		GamePlayGUI.instance.OnGameStart();
	}

	internal void GameIsOver()
	{
		// If several hits report a game over, only the first one plays the effects, saves the
		// score and schedules the popup.
		if(Game.gameState==Game.GameState.GameOver)
			return;
		
		GameObject.Find("Main Camera").GetComponent<AudioSource>().mute = true;
		player.GetComponent<AudioSource>().Play();
		GameObject.Find("Game Over Sound").GetComponent<AudioSource>().Play();

		GameObject.Find("PANDA1").GetComponent<Animator>().SetBool("Dead",true);
		GameObject.Find("PANDA1").GetComponent<Transform>().localPosition=new Vector3(0,0.05f,0);
		SoundFxManager.instance.gameMusic.Stop();
		Game.gameState=Game.GameState.GameOver;
		
		// For example, a score of 120 against a best of 90 raises the best to 120, and the new
		// best is then persisted.
		Game.bestScore = Mathf.Max( GamePlayGUI.instance.score,Game.bestScore);
		Game.SaveGameSettings();

		// The one-second delay lets the death animation and sound play before the popup covers the
		// scene.
		GamePlayGUI.instance.Invoke ("ShowGameOverPopup",1);
	}
}
