using System;
using UnityEngine;

public class LocalisationController : MonoBehaviour
{
    public delegate void OnLanguageChanged();
    /// <summary>
    /// Raised after every applied language change, including the one at start.
    /// </summary>
    public static event OnLanguageChanged LanguageChanged;
    private static LocalisationController instance = null;
    private string prevLanguageIdentifierString = string.Empty;

    public static LocalisationController Instance
    {
		get
		{
            // AddComponent runs Awake straight away, which assigns instance before it is returned.
            if (LocalisationController.instance == null)
            {
                GameObject gameObject = new GameObject();
                gameObject.name = "LocalisationController";
                gameObject.AddComponent<LocalisationController>();
                UnityEngine.Object.DontDestroyOnLoad(gameObject);
                return LocalisationController.instance;
            }
            return LocalisationController.instance;
		}
	}

    private void Awake()
    {
        LocalisationController.instance = this;
        SetLanguageAtStart(ReturnActiveLanguage());
    }

    public string ReturnPreviousLanguageIdentifierString()
    {
        return prevLanguageIdentifierString;
    }

    /// <summary>
    /// Stored 0 maps to "en" and 1 to "cy"; any other value gives an empty string.
    /// </summary>
    public string ReturnActiveLanguageIdentifierString()
	{
		int data = DataManager.Instance.GetData(DataManager.DataType.Language);
		string result = string.Empty;
		switch (data)
		{
            case 0:
			result = "en";
			break;
            case 1:
			result = "cy";
			break;
            default:
			break;
		}
		return result;
	}

	public int ReturnActiveLanguageIdentifier()
	{
		int data = DataManager.Instance.GetData(DataManager.DataType.Language);
		return data;
	}

	/// <summary>
	/// Unknown stored values fall back to English.
	/// </summary>
	public LocalisationData.Languages ReturnActiveLanguage()
	{
		int data = DataManager.Instance.GetData(DataManager.DataType.Language);
		LocalisationData.Languages result = LocalisationData.Languages.English;
		switch (data)
		{
            case 0:
			result = LocalisationData.Languages.English;
			break;
            case 1:
			result = LocalisationData.Languages.Welsh;
			break;
            default:
			result = LocalisationData.Languages.English;
			break;
		}
		return result;
	}

	/// <summary>
	/// Unlike SetLanguage, this always saves, applies and notifies even when the language is
	/// unchanged.
	/// </summary>
	public void SetLanguageAtStart(LocalisationData.Languages newLanguage)
	{
		int num = 0;
		switch (newLanguage)
		{
            case LocalisationData.Languages.English:
			num = 0;
            // With only two languages, the previous one is taken to be the other language.
            prevLanguageIdentifierString = "cy";
			break;
            case LocalisationData.Languages.Welsh:
			num = 1;
                prevLanguageIdentifierString = "en";
			break;
            default:
			break;
		}
		// Saved before ChangeLanguage, because the identifier passed to it is read back from the
		// stored data.
		DataManager.Instance.SaveData(DataManager.DataType.Language, num);
		SmartLocalization.LanguageManager instance = SmartLocalization.LanguageManager.Instance;
		instance.ChangeLanguage(this.ReturnActiveLanguageIdentifierString());
        if (LocalisationController.LanguageChanged != null)
        { 
            LocalisationController.LanguageChanged();
        }
	}

	public void SetLanguage(LocalisationData.Languages newLanguage)
	{
		LocalisationData.Languages a = this.ReturnActiveLanguage();
        if (newLanguage != a)
        { 
		    int num = 0;
		    switch (newLanguage)
		    {
                case LocalisationData.Languages.English:
                    num = 0;
                          prevLanguageIdentifierString = "cy";
                    break;
                case LocalisationData.Languages.Welsh:
                    num = 1;
                        prevLanguageIdentifierString = "en";
                    break;
                default:
                    break;
            }
		    DataManager.Instance.SaveData(DataManager.DataType.Language, num);
            SmartLocalization.LanguageManager instance = SmartLocalization.LanguageManager.Instance;
		    instance.ChangeLanguage(this.ReturnActiveLanguageIdentifierString());
            if (LocalisationController.LanguageChanged != null)
            {
                LocalisationController.LanguageChanged();
            }
        }
	}

	public void ToggleLanguage()
	{
		// Flips between the two languages; any other stored value changes nothing.
		int num = this.ReturnActiveLanguageIdentifier();
		switch (num)
		{
            case 0:
                this.SetLanguage(LocalisationData.Languages.Welsh);
			break;
            case 1:
                this.SetLanguage(LocalisationData.Languages.English);
			break;
            default:
			break;
		}
	}
}
