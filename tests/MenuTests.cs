// The splash and the main menu, through the example's scenes.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the splash and main menu scenes under Host's clock and clicks. It checks which scene loads,
/// what the splash counts in PlayerPrefs and which address a label opens.
/// </summary>
[Collection("Engine")]
public class MenuTests
{
	// Screen points (origin bottom-left) of SceneSelectMenu's "Practice" and "Back to Main" and of SampleInfo's link.
	static readonly Vector2 practice = new Vector2(100, 520), back = new Vector2(100, 340), link = new Vector2(800, 690);

	public MenuTests()
	{
		Host.Reset();
		Scenes.RegisterAll();
	}

	[Fact]
	public void SplashPlaysItsFlowThenLoadsTheMainMenuCountingEachPlay()
	{
		// At 1 s the logo shows and the splash is still loaded. By 2.5 s the main menu has loaded
		// and UniquePlays is 1, and a second splash makes it 2.
		Host.LoadScene("splash");
		Host.Advance(1f);
		Assert.True(GameObject.Find("SplashLogo").activeSelf);
		Assert.Equal("splash", Application.loadedLevelName);
		Host.Advance(1.5f);
		Assert.Equal("gs_mainmenu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("UniquePlays"));
		Host.LoadScene("splash");
		Host.Advance(2.5f);
		Assert.Equal(2, PlayerPrefs.GetInt("UniquePlays"));
	}

	[Fact]
	public void SceneSelectLoadsItsBuildIndexBackShowsTheMainMenuAndTheLabelOpensItsAddress()
	{
		Host.LoadScene("gs_mainmenu");
		Host.Click(link);
		Assert.Equal(new List<string> { "http://itween.pixelplacement.com" }, Host.OpenedURLs);
		Host.Click(back);
		Assert.True(GameObject.Find("MainMenu").activeInHierarchy);
		Assert.Null(GameObject.Find("SceneSelect"));
		// Once Back has shown the main menu, this point hits a button that loads build index 5; on
		// a freshly loaded menu it hits scene select's Practice, index 2.
		Host.Click(practice);
		Assert.Equal(5, Application.loadedLevel);

		Host.LoadScene("gs_mainmenu");
		Host.Click(practice);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void SetStateOnStartFalseTurnsItsObjectOffSoItsStartNeverRuns()
	{
		// The object is built inactive so nothing starts before its components are added.
		// SetStateOnStart with false then turns it off, so SplashScreen's Start never runs and
		// UniquePlays stays 0.
		Host.RegisterScene(9, "test", () =>
		{
			var g = new GameObject("Off", typeof(GUIFlow));
			g.SetActive(false);
			g.AddComponent<SplashScreen>().flowController = g.GetComponent<GUIFlow>();
			g.AddComponent<SetStateOnStart>().state = false;
			g.SetActive(true);
		});
		Host.LoadScene("test");
		Host.Advance(1f);
		Assert.Null(GameObject.Find("Off"));
		Assert.Equal(0, PlayerPrefs.GetInt("UniquePlays"));
	}
}
