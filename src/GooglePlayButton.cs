/*
 * Toggles a pair of leaderboard and achievement buttons in and out on each push once the player is
 * logged in to the social service, and asks for a manual login otherwise. The two Show methods
 * open their screens only while logged in.
 */
using UnityEngine;

public class GooglePlayButton : MonoBehaviour
{	
	public GUIElement leaderboardBtn;
	public GUIElement achievementBtn;

	private bool state;
	private bool delayed;

	public void Showleaderboards()
	{
		if(SocialController.Instance.IsLoggedIn())
		{
			SocialController.Instance.ShowLeaderboards();
		}
	}	
	
	public void ShowAchievements()
	{
		if(SocialController.Instance.IsLoggedIn())
		{
			SocialController.Instance.ShowAchievements();			
		}	
	}

	void ResetDelay()
	{
		delayed = false;
	}
	
	void OnDestroy()
	{
		CancelInvoke ();
	}

	public void ButtonPushed()
	{
		bool alteredState = true;
		if(!delayed)
		{
			// Pushes within 0.6 seconds are ignored until the timed ResetDelay clears this flag.
			delayed = true;
			Invoke("ResetDelay", 0.6f);
			if(!SocialController.Instance.IsLoggedIn())
			{
				SocialController.Instance.ManualLogin();
			}
			else
			{
				if (!state)
				{
					state = alteredState;
					leaderboardBtn.AnimateIn();
					achievementBtn.AnimateIn();
				}
				else if (state == alteredState)
				{
					state=false;
					leaderboardBtn.AnimateOut();
					achievementBtn.AnimateOut();
				}
			}
		}
	}
}
