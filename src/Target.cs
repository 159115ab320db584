using UnityEngine;

/// <summary>
/// A passing target. ShowTargets places it and gives it the game's controller, which scores its
/// value when the ball hits it; its shadow sits on the ground below it.
/// </summary>
public class Target : MonoBehaviour 
{
	public SimpleMiniGameController controller;
	public int value = 10;
	public Transform shadow;

	public void PositionShadow()
	{
		shadow.position = new Vector3(transform.position.x, shadow.position.y, transform.position.z);
	}
}
