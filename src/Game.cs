/*
 * Holds the shared run state and best score as statics; SaveGameSettings stores the best score
 * under "bestScore".
 */
using UnityEngine;

public static class Game {

	public enum GameState { Start, Playing, GameOver }

	public static GameState gameState;
	public static int bestScore;

	public static void SaveGameSettings()
	{
		PlayerPrefs.SetInt("bestScore",bestScore);
	}
}
