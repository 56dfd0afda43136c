using UnityEngine;

/// <summary>
/// Turns the jetpack and magnet power-ups on and off for the player. Each lasts
/// GameManager.powerDuration seconds. Each enable cancels its pending disable before scheduling a
/// new one, so picking up the same power again restarts the full duration. Disabling either power
/// clears PowerUpGenerator.isPowerOnScreen so another power-up can appear.
/// </summary>
public class PlayerPowerManager : MonoBehaviour {

	public static PlayerPowerManager instance;

	internal bool isMagnetEnabled=false;
	internal bool isJetpackEnabled=false;
	internal bool isJetPackJustTurnedOff=false;

	void Awake()
	{
		instance=this;
	}

	void Start()
	{

	}

	private void resetRunAnim()
	{
		PlayerAnimationController.instance.PlayRunAnimation();
	}

	internal void EnableJetPack()
	{
		// This stops a pending switch to the run animation from overriding the flying animation.
		PlayerAnimationController.instance.CancelInvoke("PlayRunAnimation");
		PlayerScript.instance.hasJumpedFromGround=true;
		PlayerScript.instance.playerFBX.animation.Play("Flying");
		// The speed multiplier comes from GameManager while flying, and DisableJetPack restores it
		// to 1.
		PlayerScript.instance.speedBoostDueToJetPack=GameManager.instance.speedBoostDueToJetPack;
		PlayerScript.instance.jetPackObject.SetActive(true);
		PlayerScript.instance.isJetPackActive = 1;
		isJetpackEnabled=true;
		CancelInvoke("DisableJetPack");
		Invoke("DisableJetPack",GameManager.instance.powerDuration);
		// Coins for the flight path are spawned over time by a coroutine on this component.
		StartCoroutine(UpperCoinsScript.instance.CreateJetpackCoins());

		GameObject.Find("Prisoner").GetComponent<Animator>().SetBool("Flying",true);


	}
		 
	internal void DisableJetPack()
	{
		// The jump animation plays so the player falls back to the ground in a jump pose.
		PlayerScript.instance.playerFBX.animation.Play("Jump");
		PlayerScript.instance.speedBoostDueToJetPack=1;
		PowerUpGenerator.instance.isPowerOnScreen=false;
		isJetPackJustTurnedOff=true;
		isJetpackEnabled=false;
		PlayerScript.instance.isJetPackActive = 0;
		PlayerScript.instance.jetPackObject.SetActive(false);

		GameObject.Find("Prisoner").GetComponent<Animator>().SetBool("Flying",false);
		
	}

	internal void EnableMagnet()
	{
		PlayerScript.instance.playerFBX.animation.Play("RunMagnet");
	    PlayerScript.instance.magnetObject.SetActive(true);		                                
		isMagnetEnabled=true;
		CancelInvoke("DisableMagnet");
		Invoke("DisableMagnet",GameManager.instance.powerDuration);
	}
	private void DisableMagnet()
	{
		PowerUpGenerator.instance.isPowerOnScreen=false;
		PlayerScript.instance.magnetObject.SetActive(false);	
		// Restoring the player's animation after the magnet is left to the animation controller.
		PlayerAnimationController.instance.OnMagnetDisable();
		isMagnetEnabled=false;
	}
}
