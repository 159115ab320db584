/*
 * Writes a saved PlayerPrefs stat into a TextMesh at start and whenever UpdateStat is called. It
 * shows either the raw value stored under prefsID, or a success percentage built from the attempt
 * counter and its "_good" counterpart.
 */
using UnityEngine;

public class PlayerPrefsToString : MonoBehaviour 
{
	public StatDisplay displayType;

	public PrefsType prefsType;
	
	public TextMesh textMesh;
	
	public string attemptStatID = string.Empty;
	public string prefsID = string.Empty;

	void Start ()
	{
		UpdateStat();
	}

	public void UpdateStat()
	{
		string displayString = string.Empty;

		if (displayType == StatDisplay.BestScore)
		{
			switch(prefsType)
			{
				case PrefsType.Int:
					displayString = PlayerPrefs.GetInt(prefsID).ToString();
					break;
				
				case PrefsType.Float:
					displayString = PlayerPrefs.GetFloat(prefsID).ToString();
					break;
				
				case PrefsType.String:
					displayString = PlayerPrefs.GetString(prefsID).ToString();
					break;
			}

			textMesh.text = displayString;
		}
		else
		{

			int attemptsCount = PlayerPrefs.GetInt(attemptStatID);
			int attemptsGood = PlayerPrefs.GetInt(attemptStatID + "_good");


			// Missing keys read as 0, so a stat with no attempts shows N/A instead of dividing by
			// zero.
			if (attemptsCount == 0)
			{
				textMesh.text = "N/A";
			}
			else
			{
				// For example, 7 good out of 9 attempts gives 77.77…, which stays inside the 0 to
				// 100 clamp and prints with no decimals as "78%".
				float accuracy = ((float)attemptsGood / (float)attemptsCount) * 100.0f;

				if (accuracy < 0)
				{
					accuracy = 0;
				}

				if (accuracy > 100)
				{
					accuracy = 100.0f;
				}

				textMesh.text = accuracy.ToString("f0") + "%";
			}
		}

	}

	public enum PrefsType
	{
		Int,
		Float,
		String
	}

	public enum StatDisplay
	{
		BestScore,
		Percentage
	}

	void Update () {
	
	}
}
