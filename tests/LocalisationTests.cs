using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Through the main menu: its language toggle switches the texts and sprites, and the language survives a restart;
// then the rules of notifying, texts that do not track, and unknown stored values.
[Collection("Engine")]
public class LocalisationTests
{
	static void Menu()
	{
		Scenes.RegisterAll();
		Host.LoadScene("gs_mainmenu");
		Host.Click(new Vector2(120, 340));	// the scene select's Back to Main
	}

	static string[] Shown() => new[] { GameObject.Find("LanguageToggle").GetComponent<Text>().text, GameObject.Find("PlayLabel").GetComponent<Text>().text,
		GameObject.Find("Title").GetComponent<Image>().sprite.name, GameObject.Find("TitleSprite").GetComponent<SpriteRenderer>().sprite.name };

	[Fact]
	public void MainMenuToggleSwitchesTextsAndSpritesAndTheLanguageSurvivesARestart()
	{
		Host.Reset();
		Menu();
		Assert.Equal(new[] { "CYMRAEG", "PLAY", "title_en", "title_en" }, Shown());
		Host.Click(new Vector2(640, 200));
		Host.Advance(0.2f);
		Assert.Equal(new[] { "ENGLISH", "CHWARAE", "title_cy", "title_cy" }, Shown());

		// Unity writes PlayerPrefs when the application quits
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", Path.Combine(Path.GetTempPath(), "loc-prefs"));
		PlayerPrefs.Save();
		Host.Reset(true);
		Menu();
		Assert.Equal(new[] { "ENGLISH", "CHWARAE", "title_cy", "title_cy" }, Shown());
	}

	[Fact]
	public void OnlyAChangeNotifiesButSetAtStartAlwaysAndAnUnknownStoredLanguageIsEnglish()
	{
		Host.Reset();
		LocalisationController c = LocalisationController.Instance;
		int changes = 0;
		LocalisationController.OnLanguageChanged count = () => changes++;
		LocalisationController.LanguageChanged += count;
		try
		{
			c.SetLanguage(LocalisationData.Languages.English);
			Assert.Equal(0, changes);
			c.SetLanguageAtStart(LocalisationData.Languages.English);
			Assert.Equal(1, changes);

			// A text that does not track keeps the words it showed when it was enabled.
			GameObject o = new GameObject("label");
			o.SetActive(false);
			SwitchAssetLocalisation s = o.AddComponent<SwitchAssetLocalisation>();
			s.assetType = SwitchAssetLocalisation.BaseAssetType.Text;
			s.keyValue = "label_back";
			s.t = o.AddComponent<Text>();
			s.trackLanguageChanges = false;
			o.SetActive(true);
			c.ToggleLanguage();
			Assert.Equal(2, changes);
			Assert.Equal("BACK", s.t.text);

			PlayerPrefs.SetInt("Language", 7);
			Assert.Equal(LocalisationData.Languages.English, c.ReturnActiveLanguage());
			Assert.Equal("", c.ReturnActiveLanguageIdentifierString());
			c.ToggleLanguage();
			Assert.Equal(2, changes);
			Assert.Equal(7, PlayerPrefs.GetInt("Language"));
		}
		finally
		{
			LocalisationController.LanguageChanged -= count;
		}
	}
}
