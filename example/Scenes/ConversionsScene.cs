// The conversions quiz scene (gs_conversions): the game with its wind and swipe reader, kicking spots in front of the
// posts (at z = 0, the field toward -z), the posts' scoring trigger above the bar, the ground's miss trigger, the time
// bonus star, the GUI, the main camera, and the prefabs that the game instantiates (ball with its shadow, grass, questions).
using UnityEngine;

public static class ConversionsScene
{
	public static void Build()
	{
		GameObject cam = KickingScene.MainCamera();
		cam.AddComponent<SmoothFollow2>();
		cam.AddComponent<SmoothLookAt>().target = KickingScene.Point("PostsAim", new Vector3(0, 5, 0));

		GameObject game = new GameObject("Kicking_Conversions");
		game.SetActive(false);	// its Awake finds the GUI and the camera
		Kicking_Conversions kc = game.AddComponent<Kicking_Conversions>();
		kc.gameName = "Conversions";
		kc.gameID = "gs_conversions";
		kc.useWind = SimpleMiniGameController.UseWind.Yes;
		kc.windController = game.AddComponent<Wind>();
		kc.gameEndCondition = 30;	// seconds of play, 5 kicks each in multiplayer
		kc.attemptCompletionEvent = SimpleMiniGameController.AttemptCompleteEvent.SeriesOfAttempts;
		kc.onBallFlicked = SimpleMiniGameController.BallActions.CustomAction2;
		kc.goodText = new[] { "Great kick!", "Superb!", "Straight through!" };
		kc.badText = new[] { "label_unlucky", "label_wide", "label_missed" };
		kc.cinematicCameraTransform = KickingScene.Point("ScoreView", new Vector3(0, 8, -50));
		kc.cinematicCameraTransform.rotation = Quaternion.LookRotation(new Vector3(0, -5, 50));
		kc.kickingPositions_easy.AddRange(Spots(0, -15, -6, -18, 6, -18));
		kc.kickingPositions_med.AddRange(Spots(0, -26, -12, -25, 12, -28));
		kc.kickingPositions_hard.AddRange(Spots(-18, -34, 18, -34, 0, -40));
		kc.ballStartPosition = kc.kickingPositions_easy[0];
		kc.ballPrefab = Ball();
		kc.grassParticle = Prefab("GrassParticle", typeof(Rigidbody), typeof(ConstantForce), typeof(ParticleSystem), typeof(GrassParticle));
		kc.grassParticle.GetComponent<GrassParticle>().forceScript = kc.grassParticle.GetComponent<ConstantForce>();
		kc.grassParticle.GetComponent<Rigidbody>().useGravity = false;
		kc.hitlocationPFX = MenuScenes.Add("HitPFX", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		kc.hitLocationTransform = kc.hitlocationPFX.transform;
		kc.misslocationPFX = MenuScenes.Add("MissPFX", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		kc.missLocationTransform = kc.misslocationPFX.transform;
		// Tagged so that the copy, kept across loads with its play count, is found again on Retry
		Prefab("QuestionsController", typeof(QuestionParses)).tag = "Questions";
		KickingScene.Swipe();

		// The ground, and just above it the miss trigger that every ball falling short or wide lands in
		KickingScene.Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(400, 1, 400));
		Trigger("GroundMiss", new Vector3(0, 0.1f, 0), new Vector3(400, 0.2f, 400), kc, true);
		// The posts: the bar at 3 m, the uprights 5.6 m apart; between them above the bar the ball scores
		Transform posts = KickingScene.Point("Posts", new Vector3(0, 3, 0));
		posts.tag = "Posts";
		kc.posts = posts;
		PostsTrigger score = Trigger("PostsTrigger", new Vector3(0, 13, 0), new Vector3(5.6f, 20, 1), kc, false);
		score.scoreValue = 10;
		score.triggerRenderer = score.gameObject.AddComponent<MeshRenderer>();
		score.thisTextMesh = MenuScenes.Add("PostsText", posts, typeof(TextMesh)).GetComponent<TextMesh>();
		score.textColor = Color.yellow;

		GUIController gui = GuiBuilder.Build(kc);

		// The star floats up and down left of the posts; a ball through it gains 10 s
		StarTrigger star = MenuScenes.Add("Star", KickingScene.Point("StarPath", new Vector3(-5, 7, -8)),
			typeof(SphereCollider), typeof(MeshRenderer), typeof(ParticleSystem), typeof(StarTrigger)).GetComponent<StarTrigger>();
		star.GetComponent<SphereCollider>().isTrigger = true;
		star.GetComponent<SphereCollider>().radius = 1.2f;
		star.kickManagerScript = kc;
		star.audioGroupName = "star";
		star.hitPFX = star.GetComponent<ParticleSystem>();
		star.guiElement = gui.timer.GetComponent<GUIElement>();
		kc.starBonus = star;

		game.SetActive(true);
	}

	// Kicking spots at (x, z) pairs, the ball held 0.5 m up, clear of the miss trigger
	static Transform[] Spots(params float[] xz)
	{
		Transform[] spots = new Transform[xz.Length / 2];
		for (int i = 0; i < spots.Length; i++)
			spots[i] = KickingScene.Point("Spot", new Vector3(xz[2 * i], 0.5f, xz[2 * i + 1]));
		return spots;
	}

	static PostsTrigger Trigger(string name, Vector3 position, Vector3 size, Kicking_Conversions kc, bool miss)
	{
		GameObject g = KickingScene.Box(name, position, size);
		g.GetComponent<BoxCollider>().isTrigger = true;
		PostsTrigger t = g.AddComponent<PostsTrigger>();
		t.kickManagerScript = kc;
		t.missTrigger = miss;
		t.audioGroupName = miss ? "miss" : "goal";
		return t;
	}

	// An asset registered under its Resources path before its scripts are added, so their Awake waits for a copy
	static GameObject Prefab(string path, params System.Type[] components)
	{
		GameObject g = new GameObject(path);
		Host.RegisterPrefab(path, g);
		foreach (System.Type t in components)
			g.AddComponent(t);
		return g;
	}

	// The ball: held on its spot until a flick, the camera placed behind it; its shadow follows it on the ground
	static GameObject Ball()
	{
		GameObject ball = MenuScenes.Add("Ball", null, typeof(SphereCollider), typeof(Rigidbody), typeof(ConstantForce), typeof(Ball));
		ball.tag = "Ball";
		ball.GetComponent<SphereCollider>().radius = 0.15f;
		Ball b = ball.GetComponent<Ball>();
		b.cameraTarget = KickingScene.Point("CameraTarget", new Vector3(0, 1.2f, -3.5f));
		b.cameraTarget.SetParent(ball.transform);
		b.cameraLookAt = KickingScene.Point("CameraLookAt", new Vector3(0, 0.5f, 5));
		b.cameraLookAt.SetParent(ball.transform);
		Shadow shadow = MenuScenes.Add("Shadow", ball.transform, typeof(MeshRenderer), typeof(Shadow)).GetComponent<Shadow>();
		shadow.targetTransform = ball.transform;
		shadow.unParent = true;
		shadow.yHeight = 0.01f;
		shadow.maxShadowDistance = 10;
		shadow.rotation = new Vector3(90, 0, 0);
		Host.RegisterPrefab("Ball", ball);
		return ball;
	}
}
