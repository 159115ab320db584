using UnityEngine;

/// <summary>
/// The kicked ball. Once set up on its spot it is held still and tells its controller it is in
/// position; the next flick from InputManager kicks it, and its flight is reported to the
/// controller as it happens.
/// </summary>
public class Ball : MonoBehaviour
{
	public Transform cameraTarget;		//Where the kick camera is placed, behind the ball
	public Transform cameraLookAt;		//What the kick camera looks at, ahead of the ball

	public float kickPower = 15f;		//Kick speed for a swipe of one screen height in one second
	public float maxSpeed = 30f;		//Fastest kick
	public float lift = 0.8f;			//Upward part of the kick for each unit of forward
	public float windForce = 0.3f;		//Sideways force for each unit of wind
	public float stopSpeed = 0.3f;		//A landed ball slower than this has stopped
	public float stopTime = 8f;			//Seconds after the kick after which the ball counts as stopped anyway

	SimpleMiniGameController controller;
	Rigidbody body;
	bool flicked;
	bool landed;
	bool stopped;
	float flickTime;

	public void SetBallController(SimpleMiniGameController newController)
	{
		controller = newController;
	}

	//Holds the ball on its spot until the flick
	public void SetupBall()
	{
		body = GetComponent<Rigidbody>();
		body.isKinematic = true;
		InputManager.onFlick += Flick;
		controller.BallInPosition();
	}

	//The swipe from startPos to endPos (screen pixels) over time seconds kicks the ball the way the
	//camera faces: up the screen is forward, across it sideways; a longer or quicker swipe kicks harder
	void Flick(Vector3 startPos, Vector3 endPos, float time)
	{
		InputManager.onFlick -= Flick;

		Vector3 swipe = (endPos - startPos) / Screen.height;
		Transform cam = Camera.main.transform;
		Vector3 forward = cam.forward;
		forward.y = 0f;

		Vector3 direction = (cam.right * swipe.x + forward.normalized * swipe.y).normalized + Vector3.up * lift;
		float speed = Mathf.Min(swipe.magnitude / time * kickPower, maxSpeed);

		body.isKinematic = false;
		body.velocity = direction.normalized * speed;

		// The wind pushes along x for the whole flight, the same way as the grass (GrassParticle)
		GetComponent<ConstantForce>().force = new Vector3(-controller.windController.GetWindData() * windForce, 0f, 0f);

		flicked = true;
		flickTime = Time.time;
		controller.BallFlicked();
	}

	void OnCollisionEnter(Collision collision)
	{
		controller.BallCollided(collision.gameObject);

		if (!landed)
		{
			landed = true;
			controller.BallLanded();
		}
	}

	void FixedUpdate()
	{
		if (flicked && !stopped && ((landed && body.velocity.magnitude < stopSpeed) || Time.time - flickTime > stopTime))
		{
			stopped = true;
			controller.BallStopped();
		}
	}

	//A ball removed before its kick stops listening for flicks
	void OnDestroy()
	{
		InputManager.onFlick -= Flick;
	}
}
