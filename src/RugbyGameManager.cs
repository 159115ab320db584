/*
 * Holds the selected game mode and references to each mode's manager. Releasing P starts a new
 * game; only the Kicking case has a handler, which forwards to the kicking manager.
 */
using UnityEngine;

public class RugbyGameManager : MonoBehaviour 
{
	public GameModes.Mode currentGameMode;
	
	public Passing_Targets passingTargetsManager;
	public Kicking_Conversions conversionsManager;
	public KickingManager kickingManager;
	public CatchingManager catchingManager;

	public class GameModes 
	{
		public enum Mode {
			Passing,
			Conversions,
			Kicking,
			DropGoal,
			Catching,
			Bowling,
			Darts
		}
	}

	void Start () 
	{
		
	}
	
	void SetGameMode(GameModes.Mode selectedMode)
	{
		currentGameMode = selectedMode;
	}

	void StartNewGame()
	{
		switch (currentGameMode)
		{
			case GameModes.Mode.Kicking:

				kickingManager.StartNewGame();
				break;
		}
	}

	void EndGame()
	{

	}
	
	void Update () 
	{
		// GetKeyUp is true only in the frame the key is released, so holding P starts just one
		// game.
		if (Input.GetKeyUp("p"))
		{
			StartNewGame();
		}
	}
}
