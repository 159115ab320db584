// Stand-in for the sign-in, leaderboard and achievement service (outside code, not rebuilt): a
// plain stand-in that signs in on this machine with no network, and keeps and logs what was shown
// and reported.
using System.Collections.Generic;
using UnityEngine;

public class SocialController : MonoBehaviour
{
	static SocialController instance;
	public bool loggedIn;
	public List<string> record = new List<string>();

	public static SocialController Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject o = new GameObject();
				o.name = "SocialController";
				instance = o.AddComponent<SocialController>();
				DontDestroyOnLoad(o);
			}
			return instance;
		}
	}

	public bool IsLoggedIn()
	{
		return loggedIn;
	}

	public void ManualLogin()
	{
		loggedIn = true;
		Keep("signed in");
	}

	public void ShowLeaderboards()
	{
		Keep("leaderboards shown");
	}

	public void ShowAchievements()
	{
		Keep("achievements shown");
	}

	public void ReportAchievement(string id)
	{
		Keep("achievement reported: " + id);
	}

	public void ReportScore(long score, string leaderboardID)
	{
		Keep("score reported: " + score + " to " + leaderboardID);
	}

	void Keep(string what)
	{
		record.Add(what);
		Debug.Log("social: " + what);
	}
}
