/*
 * Scrolls a sponsor material vertically in quarter steps of its texture offset.
 */
using UnityEngine;

public class SponsorAnimation : MonoBehaviour {

    public Material sponsorMaterial;

    public bool animatingSponsor;
    float desiredOffsetValue;

	void Start () {
        // Random.Range with int arguments excludes 4, so the start offset is 0, 0.25, 0.5 or 0.75.
        sponsorMaterial.mainTextureOffset = new Vector2(0f, 0.25f * Random.Range(0,4));
	}

    public void AnimateSponsor()
    {
        desiredOffsetValue = sponsorMaterial.mainTextureOffset.y;
        desiredOffsetValue += 0.25f;
        animatingSponsor = true;
    }

    void Update()
    {
        if (animatingSponsor)
        {
            // Rises at 0.25 per second, so one step takes about a second, then snaps to the exact
            // target.
            if (sponsorMaterial.mainTextureOffset.y < desiredOffsetValue)
            {
                sponsorMaterial.mainTextureOffset = new Vector2(0f, sponsorMaterial.mainTextureOffset.y + (0.25f*Time.deltaTime));
            }
            else
            {
                animatingSponsor = false;
                sponsorMaterial.mainTextureOffset = new Vector2(0f, desiredOffsetValue);
            }
        }
    }
}
