using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 12: English and Welsh, set at start, set and toggled, with texts that follow the language.
[Collection("Engine")]
public class LocalisationTests
{
	static Text Label(string key, bool track = true)
	{
		GameObject o = new GameObject("label");
		o.SetActive(false);
		Text t = o.AddComponent<Text>();
		SwitchAssetLocalisation s = o.AddComponent<SwitchAssetLocalisation>();
		s.assetType = SwitchAssetLocalisation.BaseAssetType.Text;
		s.keyValue = key;
		s.t = t;
		s.trackLanguageChanges = track;
		o.SetActive(true);
		return t;
	}

	[Fact]
	public void TextFollowsTheLanguageSetAtStartSetAndToggled()
	{
		Host.Reset();
		Text play = Label("label_play");
		Assert.Equal("PLAY", play.text);

		LocalisationController.Instance.SetLanguageAtStart(LocalisationData.Languages.Welsh);
		Assert.Equal("CHWARAE", play.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));

		LocalisationController.Instance.ToggleLanguage();
		Assert.Equal("PLAY", play.text);
		Assert.Equal("cy", LocalisationController.Instance.ReturnPreviousLanguageIdentifierString());

		LocalisationController.Instance.SetLanguage(LocalisationData.Languages.Welsh);
		Assert.Equal("CHWARAE", play.text);
		Assert.Equal("Chwaraewr", SmartLocalization.LanguageManager.Instance.GetTextValue("label_player"));
	}

	[Fact]
	public void OnlyAChangeNotifiesAndAnUnknownStoredLanguageIsEnglish()
	{
		Host.Reset();
		int changes = 0;
		LocalisationController.OnLanguageChanged count = () => changes++;
		LocalisationController.LanguageChanged += count;
		try
		{
			LocalisationController.Instance.SetLanguage(LocalisationData.Languages.English);
			Assert.Equal(0, changes);
			LocalisationController.Instance.SetLanguageAtStart(LocalisationData.Languages.English);
			Assert.Equal(1, changes);

			// A text that does not track keeps the words it showed when it was enabled.
			Text fixedText = Label("label_back", false);
			LocalisationController.Instance.ToggleLanguage();
			Assert.Equal(2, changes);
			Assert.Equal("BACK", fixedText.text);

			PlayerPrefs.SetInt("Language", 7);
			Assert.Equal(LocalisationData.Languages.English, LocalisationController.Instance.ReturnActiveLanguage());
			Assert.Equal("", LocalisationController.Instance.ReturnActiveLanguageIdentifierString());
			LocalisationController.Instance.ToggleLanguage();
			Assert.Equal(2, changes);
			Assert.Equal(7, PlayerPrefs.GetInt("Language"));
		}
		finally
		{
			LocalisationController.LanguageChanged -= count;
		}
	}
}
