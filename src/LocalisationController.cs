/*
 * Keeps the active language in DataManager as an int (0 English, 1 Welsh), passes its code "en" or
 * "cy" to SmartLocalization's LanguageManager, and raises the static LanguageChanged event. The
 * Instance getter creates a persistent GameObject on first use, and its Awake stores the instance
 * and reapplies the saved language. SetLanguage acts only on a real change, and ToggleLanguage
 * flips between the two stored values.
 */
using System;
using UnityEngine;

public class LocalisationController : MonoBehaviour
{
    public delegate void OnLanguageChanged();
    public static event OnLanguageChanged LanguageChanged;
    private static LocalisationController instance = null;
    private string prevLanguageIdentifierString = string.Empty;

    /// <summary>
    /// AddComponent runs Awake immediately, which assigns instance, so the value returned here is
    /// the new component.
    /// </summary>
    public static LocalisationController Instance
    {
		get
		{
            if (LocalisationController.instance == null)
            {
                GameObject container = new GameObject();
                container.name = "LocalisationController";
                container.AddComponent<LocalisationController>();
                UnityEngine.Object.DontDestroyOnLoad(container);
                return LocalisationController.instance;
            }
            return LocalisationController.instance;
		}
	}

    private void Awake()
    {
        LocalisationController.instance = this;
        // Reapplies the saved language at start so SmartLocalization and all listeners match the
        // stored value.
        SetLanguageAtStart(ReturnActiveLanguage());
    }

    public string ReturnPreviousLanguageIdentifierString()
    {
        return prevLanguageIdentifierString;
    }

    /// <summary>
    /// Maps stored 0 to "en" and 1 to "cy"; any other stored value gives an empty string.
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
		return DataManager.Instance.GetData(DataManager.DataType.Language);
	}

	/// <summary>
	/// Stored values other than 0 and 1 fall back to English.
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
	/// Unlike SetLanguage, this always saves, applies and raises LanguageChanged, even when the
	/// language is unchanged. For stored 1, this gives Welsh, index 1, previous "en", then
	/// ChangeLanguage("cy").
	/// </summary>
	public void SetLanguageAtStart(LocalisationData.Languages newLanguage)
	{
		int languageIndex = 0;
		switch (newLanguage)
		{
            case LocalisationData.Languages.English:
			languageIndex = 0;
            // The "previous" code is simply the other of the two languages.
            prevLanguageIdentifierString = "cy";
			break;
            case LocalisationData.Languages.Welsh:
			languageIndex = 1;
                prevLanguageIdentifierString = "en";
			break;
            default:
			break;
		}
		DataManager.Instance.SaveData(DataManager.DataType.Language, languageIndex);
		SmartLocalization.LanguageManager.Instance.ChangeLanguage(this.ReturnActiveLanguageIdentifierString());
        // Invoking an event with no subscribers would throw, hence the null check.
        if (LocalisationController.LanguageChanged != null)
        { 
            LocalisationController.LanguageChanged();
        }
	}

	public void SetLanguage(LocalisationData.Languages newLanguage)
	{
        if (newLanguage != this.ReturnActiveLanguage())
        { 
		    int languageIndex = 0;
		    switch (newLanguage)
		    {
                case LocalisationData.Languages.English:
                    languageIndex = 0;
                          prevLanguageIdentifierString = "cy";
                    break;
                case LocalisationData.Languages.Welsh:
                    languageIndex = 1;
                        prevLanguageIdentifierString = "en";
                    break;
                default:
                    break;
            }
		    DataManager.Instance.SaveData(DataManager.DataType.Language, languageIndex);
		    SmartLocalization.LanguageManager.Instance.ChangeLanguage(this.ReturnActiveLanguageIdentifierString());
            if (LocalisationController.LanguageChanged != null)
            {
                LocalisationController.LanguageChanged();
            }
        }
	}

	/// <summary>
	/// Stored values other than 0 and 1 leave the language unchanged.
	/// </summary>
	public void ToggleLanguage()
	{
		switch (this.ReturnActiveLanguageIdentifier())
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
