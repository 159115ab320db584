using UnityEngine;

/// <summary>
/// The score of a kicking target, read by KickingManager from the collider tagged Target that the
/// ball lands on.
/// </summary>
public class TargetValue : MonoBehaviour 
{
	public int value;
}
