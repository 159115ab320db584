// The kicking scene: the player select screen; "p" puts a ball up, a swipe kicks it and the target
// plate it lands on scores its TargetValue; "c" shows the preview camera, "n" sorts the players.
// Also the parts the other game scenes share: boxes, the camera, the ball and the swipe reader.
using UnityEngine;

public static class KickingScene
{
	public static void Build()
	{
		Transform cam = MainCamera().transform;
		SmoothFollow2 follow = cam.gameObject.AddComponent<SmoothFollow2>();
		GameObject game = new GameObject("KickingManager");
		game.SetActive(false);	// its Awake finds the GUI and the camera
		KickingManager km = game.AddComponent<KickingManager>();
		km.gameName = "Kicking";
		km.gameID = "gs_kicking";
		km.ballPrefab = Ball();
		km.windController = game.AddComponent<Wind>();
		km.onBallLanded = SimpleMiniGameController.BallActions.EndOfAttempt;
		// Five kicks a player: the game ends once the attempts pass four
		km.attemptCompletionEvent = SimpleMiniGameController.AttemptCompleteEvent.SeriesOfAttempts;
		km.gameEndCondition = 4;
		km.ballStartPosition = Point("BallStart", Vector3.zero);
		km.kickPreviewPosition = Point("KickPreview", new Vector3(0, 20, 10));
		km.kickPreviewPosition.rotation = Quaternion.Euler(60, 0, 0);
		km.camTransform = cam;
		km.smoothFollow = follow;
		km.scoreParticle = MenuScenes.Add("ScoreParticle", null, typeof(ParticleSystem));
		Host.RegisterPrefab("ScoreParticle", km.scoreParticle);
		km.scoreMaterials = new[] { MenuScenes.Add("ScoreBoard", null, typeof(MeshRenderer)).GetComponent<Renderer>().material };
		km.playerColours = new[] { Color.red, Color.blue, Color.green, Color.yellow };

		RugbyGameManager rgm = new GameObject("RugbyGameManager").AddComponent<RugbyGameManager>();
		rgm.currentGameMode = RugbyGameManager.GameModes.Mode.Kicking;
		rgm.kickingManager = km;
		rgm.catchingManager = new GameObject("CatchingManager").AddComponent<CatchingManager>();

		Box("Ground", new Vector3(0, -0.5f, 40), new Vector3(100, 1, 100));
		// Three plates in a row across the kick, raised above the ground so that the ray down finds them
		Transform kickTarget = Point("KickTarget", new Vector3(0, 0, 27));
		kickTarget.gameObject.tag = "KickTarget";
		int[] values = { 10, 50, 20 };
		for (int i = 0; i < 3; i++)
		{
			GameObject plate = Box("Target" + values[i], new Vector3(0, 0, 21 + 6 * i), new Vector3(12, 0.2f, 6));
			plate.tag = "Target";
			plate.AddComponent<TargetValue>().value = values[i];
		}
		GameObject posts = Box("Posts", new Vector3(0, 5, 45), new Vector3(6, 10, 0.5f));
		posts.tag = "Posts";
		posts.AddComponent<PostsCollision>().sfx = posts.AddComponent<AudioSource>();

		// The distance to the target rides on each ball
		KickingDistance distance = MenuScenes.Add("Distance", km.ballPrefab.transform, typeof(TextMesh)).AddComponent<KickingDistance>();
		distance.distanceText = distance.GetComponent<TextMesh>();
		distance.goalType = KickingDistance.GoalType.Target;
		Host.RegisterPrefab("Ball", km.ballPrefab);

		Swipe();
		GuiBuilder.Build(km);
		game.SetActive(true);
	}

	public static Transform Point(string name, Vector3 position)
	{
		Transform t = new GameObject(name).transform;
		t.position = position;
		return t;
	}

	public static GameObject Box(string name, Vector3 position, Vector3 size)
	{
		GameObject g = MenuScenes.Add(name, null, typeof(BoxCollider));
		g.transform.position = position;
		g.GetComponent<BoxCollider>().size = size;
		return g;
	}

	// Faces +z, the way a swipe up the screen kicks
	public static GameObject MainCamera()
	{
		GameObject cam = MenuScenes.Add("Main Camera", null, typeof(Camera));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 4, -8);
		return cam;
	}

	// The ball prefab: held until a flick, then flown by the rigidbody with the wind's constant force
	public static GameObject Ball()
	{
		GameObject ball = MenuScenes.Add("Ball", null, typeof(SphereCollider), typeof(Rigidbody), typeof(ConstantForce), typeof(Ball));
		ball.tag = "Ball";
		ball.GetComponent<SphereCollider>().radius = 0.3f;
		Ball b = ball.GetComponent<Ball>();
		b.cameraTarget = MenuScenes.Add("CameraTarget", ball.transform).transform;
		b.cameraTarget.localPosition = new Vector3(0, 1, -3);
		b.cameraLookAt = MenuScenes.Add("CameraLookAt", ball.transform).transform;
		b.cameraLookAt.localPosition = new Vector3(0, 0, 5);
		Host.RegisterPrefab("Ball", ball);
		return ball;
	}

	// The swipe reader over the lower half of the screen, with its trail
	public static void Swipe()
	{
		GameObject trail = MenuScenes.Add("SwipeTrail", null, typeof(SwipeTrailBehavior));
		Host.RegisterPrefab("SwipeTrail", trail);
		MenuScenes.Add("SwipeDetector", null, typeof(SwipeDetector)).GetComponent<SwipeDetector>().trailPrefab = trail;
	}
}
