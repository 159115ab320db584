using UnityEngine;

/// <summary>
/// The wind of the current kick, on the mini game controller's object. A positive wind blows
/// toward -x, at most maxWind either way.
/// </summary>
public class Wind : MonoBehaviour
{
	public float maxWind = 9f;
	public float wind;

	//A new random wind, in whole units, for the next kick
	public void SetWind()
	{
		wind = Mathf.Round(Random.Range(-maxWind, maxWind));
	}

	//A known wind, e.g. the same one for every player's kick in multiplayer
	public void PresetWind(float value)
	{
		wind = value;
	}

	public float GetWindData()
	{
		return wind;
	}
}
