/*
 * Fills an Image, SpriteRenderer or Text with the localised value for keyValue, refreshing on
 * enable and, when trackLanguageChanges is set, on each language change.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchAssetLocalisation : MonoBehaviour {

	public enum BaseAssetType{Image, SpriteRenderer, Text};
	public BaseAssetType assetType;

	private string baseAssetPath = "localisation/graphics/";
	public Image i;
	public SpriteRenderer s;
	public Text t;

	public string keyValue;
	private LocalisationData.Languages activeLanguage;
	public bool trackLanguageChanges = true;

	void OnEnable()
	{
		if(trackLanguageChanges)
			LocalisationController.LanguageChanged += CheckLanguage;
		// Refreshes on every enable, so the asset matches the active language even if it changed
		// while this object was disabled.
		CheckLanguage();
	}

	public void Clear(){
	}

	private void CheckLanguage()
	{

		activeLanguage = LocalisationController.Instance.ReturnActiveLanguage();
		switch (assetType) {
			case BaseAssetType.Image:
				UpdateImage();
				break;
			case BaseAssetType.SpriteRenderer:
				UpdateSprite();
				break;
			case BaseAssetType.Text:
				UpdateText();
				break;
		}
	}

	private Sprite GetSprite(string p)
	{
		// The localised value is used as a path under localisation/graphics/ in Resources; a
		// failed load gives null through the as cast.
		return Resources.Load(baseAssetPath + p, typeof(Sprite)) as Sprite;
	}

	void OnDisable()
	{
		if(trackLanguageChanges)
			LocalisationController.LanguageChanged -= CheckLanguage;
	}

	private void UpdateImage()
	{
		string imageKey = ReturnData(keyValue);
		i.sprite = GetSprite(imageKey);
	}

	private void UpdateText()
	{
		string textKey = ReturnData(keyValue);
		// Text values are always shown upper-cased.
		t.text = textKey.ToUpper();
	}

	private void UpdateSprite()
	{
		string spriteKey = ReturnData(keyValue);
		s.sprite = GetSprite(spriteKey);
	}

	private string ReturnData(string k)
	{
		return SmartLocalization.LanguageManager.Instance.GetTextValue(k);
	}
	
}
