/*
 * Target that bobs up and down and reacts when a ball enters it. A normal star retags the ball,
 * grants ten seconds through the kick manager, stops bobbing and plays hit effects. A miss trigger
 * retags the ball and starts the kick manager's Fail coroutine.
 */
using UnityEngine;

public class StarTrigger : MonoBehaviour {

    int multiplier = 1;

    public Kicking_Conversions kickManagerScript;

    bool goodKick = false;

    public bool missTrigger = false;

    public int scoreValue;

    public string audioGroupName;

    Material thisMaterial;
    public TextMesh thisTextMesh;

    public GUIElement guiElement;

    public  ParticleSystem hitPFX;

    public Vector3 startPosition;

    void Start()
    {
        thisMaterial = gameObject.renderer.material;
        startPosition = transform.position;
        StartAnimating();
    }

    public void StartAnimating()
    {
        // Ping-pongs the local Y toward -3 over 8 seconds until LeanTween.cancel stops it.
        LeanTween.moveLocalY(this.gameObject,-3f, 8f).setLoopPingPong();
    }

    public void Show()
    {
        transform.position = startPosition;
        LeanTween.scale(this.gameObject, new Vector3(1.3f,1.3f,1.3f), 0.5f).setEase(LeanTweenType.easeInOutSine);
        StartAnimating();
    }

    void Highlight()
    {
        LeanTween.alpha(this.gameObject, 1f, 0.4f).setLoopPingPong().setLoopCount(2);
        guiElement.Highlight();
    }

    void PlayTargetAudio()
    {
        AudioController.Instance.PlaySound(audioGroupName);
    }

    void TurnOff()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        // The ball is retagged to GoodBall or DeadBall, so later checks for the Ball tag fail and
        // each ball scores or fails only once.
        if (other.gameObject.tag == "Ball" && goodKick == false && missTrigger == false)
        {
            other.gameObject.tag = "GoodBall";
            kickManagerScript.AddTime(10f);
            PlayTargetAudio();
            LeanTween.cancel(this.gameObject);
            Highlight();
            MasterAudio.PlaySound("starhit");
            hitPFX.Play();
         }
        else if (other.gameObject.tag == "Ball" && missTrigger == true)
        {
            other.gameObject.tag = "DeadBall";
            StartCoroutine(kickManagerScript.Fail());
            PlayTargetAudio();
        }

    }


}
