// The passing targets scene: after the player select and countdown ShowTargets puts three targets
// in random slots of their rows; a swipe passes the ball, each target hit scores, a round cleared
// brings the next one with its timer, obstacles join as rounds go on, and runners cross the field.
using System.Collections.Generic;
using UnityEngine;

public static class PassingTargetsScene
{
	public static void Build()
	{
		KickingScene.MainCamera();
		GameObject game = new GameObject("Passing_Targets");
		game.SetActive(false);	// its Awake finds the GUI and the camera
		Passing_Targets pt = game.AddComponent<Passing_Targets>();
		pt.gameName = "Passing Targets";
		pt.gameID = "gs_passingtargets";
		pt.ballPrefab = KickingScene.Ball();
		pt.windController = game.AddComponent<Wind>();
		pt.ballStartPosition = KickingScene.Point("BallStart", new Vector3(0, 1, 0));
		pt.onBallCollided = SimpleMiniGameController.BallActions.CheckCollisionTag;
		pt.onBallLanded = SimpleMiniGameController.BallActions.CreateNewBall;
		pt.onBallStopped = SimpleMiniGameController.BallActions.CreateNewBall;	// a pass that never lands
		pt.roundTimers = new[] { 30, 30, 28, 28, 26, 26, 24, 24, 22, 22 };

		ShowTargets st = pt.showTargets = new GameObject("ShowTargets").AddComponent<ShowTargets>();
		st.controller = pt;
		st.targetController = pt;
		st.numberOfTargetsPerRound = 3;
		st.newPositionsDelay = 60;
		st.targetObjects = new List<Transform>();
		st.avoidanceObjects = new List<Transform>();
		KickingScene.Box("Ground", new Vector3(0, -0.5f, 20), new Vector3(60, 1, 60));
		// A row across the field for each target: left, centre, right, each 12 or 14 ahead. A pass at
		// about 12 units a second crosses both at board height.
		for (int i = 0; i < 3; i++)
		{
			float x = 4 * i - 4;
			GameObject target = KickingScene.Box("Target" + (i + 1), new Vector3(x, 2, 12), new Vector3(2.5f, 4, 0.5f));
			target.AddComponent<Target>().shadow = KickingScene.Point("Shadow" + (i + 1), new Vector3(x, 0, 12));
			st.targetObjects.Add(target.transform);
			ShowTargets.positionGroup row = new ShowTargets.positionGroup();
			row.positions.Add(KickingScene.Point("Slot" + (i + 1) + "a", new Vector3(x, 2, 12)));
			row.positions.Add(KickingScene.Point("Slot" + (i + 1) + "b", new Vector3(x, 2, 14)));
			st.targetPositions.Add(row);
			st.availableObstaclePositions.Add(KickingScene.Point("ObstacleSlot" + (i + 1), new Vector3(x + 2, 1, 7)));
		}
		for (int i = 0; i < 2; i++)
		{
			GameObject obstacle = KickingScene.Box("Obstacle" + (i + 1), Vector3.zero, new Vector3(1, 2, 1));
			obstacle.SetActive(false);
			st.avoidanceObjects.Add(obstacle.transform);
		}

		// Runners of both teams crossing the field just behind the ball, the team's from the right, the opposition's
		// from the left: at their random 8 to 15 units a second they cross the passing lane in the first seconds of play
		for (int i = 0; i < 2; i++)
		{
			GameObject runner = KickingScene.Box(i == 0 ? "TeamRunner" : "OppositionRunner", new Vector3(i == 0 ? 74 : -68, 1, -1), new Vector3(1, 2, 1));
			PlayerManager pm = runner.AddComponent<PlayerManager>();
			pm.left = i == 0;
			pm.right = i == 1;
			pm.playersTeam = i == 0;
		}

		KickingScene.Swipe();
		GuiBuilder.Build(pt);
		game.SetActive(true);
	}
}
