/*
 * Player singleton holding the model, jetpack and magnet objects; while playing, each frame moves
 * it along z by start speed times jetpack boost times frame time.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public static PlayerScript instance;
	public GameObject playerFBX;
	public GameObject jetPackObject;
	public GameObject magnetObject;

	internal bool hasJumpedFromGround=false;
	internal float speedBoostDueToJetPack=1;
	internal int isJetPackActive=0;

	void Awake()
	{
		instance=this;
	}

	void Update()
	{
		if(Game.gameState==Game.GameState.Playing)
			transform.Translate(0,0,GameManager.instance.playerStartSpeed*speedBoostDueToJetPack*Time.deltaTime);
	}
}
