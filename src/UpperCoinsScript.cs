using UnityEngine;
using System.Collections;

public class UpperCoinsScript : MonoBehaviour {

	public static UpperCoinsScript instance;

	void Awake()
	{
		instance=this;
	}

	// While the jetpack is on, lays a coin a frame ahead of the player at jetpack height.
	internal IEnumerator CreateJetpackCoins()
	{
		float z=PlayerScript.instance.transform.position.z;
		while(PlayerPowerManager.instance.isJetpackEnabled)
		{
			z+=GameManager.instance.gapBetweenCoins;
			new GameObject("Upper Coin").transform.position=new Vector3(0,GameManager.instance.jetPackHeight,z);
			GameManager.instance.numberOfUpperCoins++;
			yield return null;
		}
	}
}
