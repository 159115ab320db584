/*
 * Runs a kicking mini-game on top of the shared mini-game controller base. Each turn counts an
 * attempt and spawns a ball five units above the start point. It then resets the follow camera,
 * aims it at the ball and hands the ball its controller. When an attempt ends, a downward raycast
 * from the ball reads the value of any Target-tagged surface below it. That value is added as the
 * score, a particle is shown, and the next action runs after the base's ball delay. Holding C
 * swaps the camera to a kick preview view, and releasing C restores it.
 */
using UnityEngine;

public class KickingManager : SimpleMiniGameController {

	public Transform ballStartPosition;
	public Transform targetPosition;
	public Transform kickPreviewPosition;
	private Vector3 prevCamPosition;
	private Quaternion prevCamRotation;

	public Transform camTransform;
	public Transform targetTransform;

	public SmoothFollow2 smoothFollow;

	public GameObject scoreParticle;
	
	public GUIFlow[] guis;

	private float cameraDistance;
	private float cameraHeight;

	public TextMesh[] textMeshes;
	public TextMesh[] attemptsTextMeshes;

	public Material[] scoreMaterials;
	public Color[] playerColours;
	
	void Start()
	{
		// Kept so that each new ball can restore the follow camera's distance and height after the
		// score view changes them.
		cameraDistance = smoothFollow.distance;
		cameraHeight = smoothFollow.height;

		gui.ShowPlayerSelectScreen();
		SetMiniGameController(gameObject);
	}
	
	public override void PlayerSwitched()
	{
		DisplayPlayerDetails();
		CreateNewBall();		
	}

	public void StartNewGame()
	{
		DisplayPlayerDetails();
		CreateNewBall();
	}
	
	public override void CreateNewBall(){
		// Each new ball is one more attempt for the current player, including the first ball after
		// a player switch.
		players[currentPlayerIndex].attempts++;
		ballInPlay = GetNewBall();
		smoothFollow.distance = cameraDistance;
		smoothFollow.height = cameraHeight;
		MoveCameraToPos(new Vector3 (-76.35449f, -58.71435f, -198.1448f));		
		SetCameraFollowTarget(ballInPlay.transform);
		SetCameraFollowState(true);
		StartMiniGame();
	}
	
	private void DisplayPlayerDetails(){
		foreach(Material mat in scoreMaterials){
			// Every score material takes the current player's colour, so playerColours needs an
			// entry for each player index.
			mat.color = playerColours[currentPlayerIndex];
		}
		// The banner shows the player index and the attempt count as words through intToWord.
		gui.ShowNotificationBanner("ShowAndHideNotificationBanner", "Player " + intToWord(currentPlayerIndex), "Attempt " + intToWord(players[currentPlayerIndex].attempts));
		gui.UpdateInGameScores();
		gui.ShowInGameScores();
	}
	
	public void AttemptStarted(){
		Debug.Log ("Attempt Started");
		gui.HideInGameScores();
	}
	
	public override void BallFlicked(){
		Debug.Log ("Ball Flicked");
		gui.HideInGameScores();
	}
	
	public void CurrentAttemptComplete(){
		CheckScore();		
	}

	// The ball's end of attempt (a ball action set to EndOfAttempt) scores it.
	public override void AttemptComplete(){
		CurrentAttemptComplete();
	}
	
	// The game is over: one player sees the final score, and the next "p" starts a new game with
	// the same number of players.
	public override void GameComplete(){
		if (numberOfPlayers == NumberOfPlayers.One) {
			gui.MiniGameEnded();
		}
		players.Clear();
		SetupPlayers();
		currentPlayerIndex = 0;
	}
	
	private void CheckScore(){
		// Stays 0 when the ray hits nothing or hits a surface that is not tagged Target.
		float scoreValue = 0;

		RaycastHit hit;
		// Cast straight down from where the ball came to rest.
		if (Physics.Raycast(ballInPlay.transform.position, -Vector3.up, out hit)) {
			if(hit.collider.gameObject.tag == "Target"){
				Debug.Log("Ball On Target!");
				// Expects a TargetValue component on every Target-tagged collider the ball can
				// land over.
				scoreValue = hit.collider.gameObject.GetComponent<TargetValue>().value;
			}
		}
		ShowScoreCamera(scoreValue);
	}
	
	private void ShowScoreCamera(float score){
		SetFollowDistanceAndHeight(30f,40f);
		((GameObject)Instantiate(scoreParticle)).transform.position = ballInPlay.transform.position;
		AddScore(score);
		// The turn passes on once the score is shown: the next player's ball, the scores or the end.
		Invoke("NextAction", newBallDelay);
	}
	
	public void ShowPositionCamera(Vector3 ballPos){
		Invoke("ApplyPoints",1.5f);
	}	
	
	private GameObject ballInPlay;
	private SimpleMiniGameController miniGameController;

	// The controller that each new ball reports to.
	private void SetMiniGameController(GameObject controllerObject){
		miniGameController = controllerObject.GetComponent<SimpleMiniGameController>();
	}

	// The new ball gets its controller and waits for a flick.
	private void StartMiniGame(){
		SetControllerOnNewBall(miniGameController, ballInPlay);
		ballInPlay.GetComponent<Ball>().SetupBall();
	}
	
	private GameObject GetNewBall(){
		GameObject ball = Instantiate(ballPrefab) as GameObject;
		ball.transform.position = ballStartPosition.position;
		ball.transform.Translate(Vector3.up * 5);
		return ball;
	}
	
	void Update(){
		if (Input.GetKeyUp ("p")) {
			Debug.Log ("New Game");
		}
		if(Input.GetKeyUp ("n")){
			SortPlayerOrder();
		}
		if(Input.GetKeyDown ("c")){
			// Saved on key down so that key up can put the camera back exactly where it was.
			prevCamPosition = camTransform.position;
			prevCamRotation = camTransform.rotation;
			camTransform.position = kickPreviewPosition.position;
			camTransform.rotation = kickPreviewPosition.rotation;
		}
		if(Input.GetKeyUp ("c")){
			camTransform.position = prevCamPosition;
			camTransform.rotation = prevCamRotation;
		}
	}
}
