/*
 * A singleton that keeps only whether a power-up is on screen.
 */
using UnityEngine;

public class PowerUpGenerator : MonoBehaviour {

	public static PowerUpGenerator instance;
	internal bool isPowerOnScreen=false;

	void Awake()
	{
		instance=this;
	}
}
