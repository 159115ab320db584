/*
 * Scores or fails a kick when a ball enters this trigger. A scoring trigger starts the kick
 * manager's Success coroutine, plays its audio group, flashes its colours and reports an
 * achievement when signed in. A miss trigger starts Fail instead.
 */
using UnityEngine;

public class PostsTrigger : MonoBehaviour 
{
	public Kicking_Conversions kickManagerScript;
	bool goodKick;
	
	public bool missTrigger;
	
	public int scoreValue;
	private int multiplier = 1;

	public string audioGroupName;
	private Material thisMaterial;

	public Renderer triggerRenderer;
	public TextMesh thisTextMesh;
	public Color textColor;

	void Start()
	{
		if (!missTrigger)
		{
			thisMaterial = triggerRenderer.material;
		}
	}

	void OnDestroy () 
	{
	
	}
	
	void Highlight()
	{
		LeanTween.color(this.gameObject, Color.white, 1.0f).setLoopPingPong().setLoopCount(2);
		LeanTween.color(thisTextMesh.gameObject, textColor, 1.0f).setLoopPingPong().setLoopCount(2);
	}

	void PlayTargetAudio()
	{
		AudioController.Instance.PlaySound(audioGroupName);
	}

	void OnTriggerEnter(Collider other) 
	{	
		
		// The ball is retagged on the next line, so a second entry by the same ball no longer
		// matches "Ball" in either branch and is not counted again.
		if (other.gameObject.tag == "Ball" && goodKick == false && missTrigger == false)
		{
			other.gameObject.tag = "GoodBall";
			
			if (kickManagerScript.players.Count == 1) // multiplier if single player!
			{
				StartCoroutine(kickManagerScript.Success(scoreValue * multiplier));
			}
			else
			{
				StartCoroutine(kickManagerScript.Success(scoreValue));
			}
			PlayTargetAudio();
			Highlight();
			if (SocialController.Instance.IsLoggedIn())
			{
				// A 50-point target reports its own achievement ID; any other value reports the
				// general one.
				if (scoreValue == 50 ){
					SocialController.Instance.ReportAchievement("ACHIEVEMENT_ID_TARGET_50");
				}else{
					SocialController.Instance.ReportAchievement("ACHIEVEMENT_ID_TARGET");
				}
			}
		}
		else if (other.gameObject.tag == "Ball" && missTrigger == true)
		{
			other.gameObject.tag = "DeadBall";
			StartCoroutine(kickManagerScript.Fail());
			PlayTargetAudio();
		}
	}
}
