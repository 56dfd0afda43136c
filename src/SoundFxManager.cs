/*
 * A singleton holding the game music, which the scene host assigns and plays.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour {

	public static SoundFxManager instance;
	public AudioSource gameMusic;

	void Awake()
	{
		instance=this;
	}
}
