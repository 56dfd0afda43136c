/*
 * A singleton set in Awake that plays the "Run" clip on the player model, also when the magnet
 * ends.
 */
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour {

	public static PlayerAnimationController instance;

	void Awake()
	{
		instance=this;
	}

	internal void PlayRunAnimation()
	{
		PlayerScript.instance.playerFBX.animation.Play("Run");
	}

	internal void OnMagnetDisable()
	{
		PlayRunAnimation();
	}
}
