// The passing sequence scene: after the player select and countdown SequenceManager lights a chain
// of the four boards (each plays its sound, seq1 to seq4 from the left); then a swipe at a time
// passes at them in order. A completed chain scores and the next comes, longer after each three;
// a wrong board ends the run.
using UnityEngine;

public static class SequenceScene
{
	public static void Build()
	{
		KickingScene.MainCamera();
		GameObject game = new GameObject("Passing_Sequence");
		game.SetActive(false);	// its Awake finds the GUI and the camera
		Passing_Sequence ps = game.AddComponent<Passing_Sequence>();
		ps.gameName = "Passing Sequence";
		ps.gameID = "gs_sequence";
		ps.ballPrefab = KickingScene.Ball();
		ps.windController = game.AddComponent<Wind>();
		ps.ballStartPosition = KickingScene.Point("BallStart", new Vector3(0, 1, 0));
		ps.onBallLanded = SimpleMiniGameController.BallActions.CreateNewBall;
		ps.onBallStopped = SimpleMiniGameController.BallActions.CreateNewBall;	// a pass that never lands

		SequenceManager sm = ps.sequenceManager = new GameObject("SequenceManager").AddComponent<SequenceManager>();
		sm.controller = ps;
		sm.sParts = new SequenceParts[4];
		KickingScene.Box("Ground", new Vector3(0, -0.5f, 20), new Vector3(60, 1, 60));
		// Boards across the field 12 ahead, at x -6, -2, 2 and 6, each with its lit area and floor
		for (int i = 0; i < 4; i++)
		{
			float x = 4 * i - 6;
			GameObject board = KickingScene.Box("Board" + (i + 1), new Vector3(x, 2, 12), new Vector3(3.5f, 4, 0.5f));
			board.AddComponent<MeshRenderer>();
			SequenceParts part = sm.sParts[i] = board.AddComponent<SequenceParts>();
			part.highlightarea = MenuScenes.Add("Area" + (i + 1), board.transform, typeof(MeshRenderer));
			part.highlightarea_floor = MenuScenes.Add("Floor" + (i + 1), board.transform, typeof(MeshRenderer));
			part.highlightColor = Color.yellow;
			part.wrongColor = Color.red;
			part.audioGroupName = "seq" + (i + 1);
		}

		KickingScene.Swipe();
		GuiBuilder.Build(ps);
		game.SetActive(true);
	}
}
