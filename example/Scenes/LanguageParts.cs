// The main menu's language parts, under its MainMenu panel: the language toggle (a GUIButton hit through its
// collider, sending ToggleLanguage to LocalisationController; its caption names the other language), a text,
// an Image and a SpriteRenderer, each a SwitchAssetLocalisation that follows the language.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using L = SwitchAssetLocalisation.BaseAssetType;

public static class LanguageParts
{
	public static void Add(GameObject mainMenu)
	{
		Transform m = mainMenu.transform;
		GameObject toggle = Localised("LanguageToggle", m, 640, 200, L.Text, "label_language", typeof(RectTransform), typeof(Text), typeof(BoxCollider));
		toggle.GetComponent<Text>().raycastTarget = false;
		toggle.GetComponent<BoxCollider>().size = new Vector3(200, 60, 1);
		GUIButton b = toggle.AddComponent<GUIButton>();
		b.receiver = LocalisationController.Instance.gameObject;
		b.methodToInvoke = "ToggleLanguage";
		EventTrigger.Entry e = new EventTrigger.Entry { eventID = EventTriggerType.PointerClick };
		e.callback.AddListener(d => b.ButtonHit());
		toggle.AddComponent<EventTrigger>().triggers.Add(e);

		Localised("PlayLabel", m, 640, 400, L.Text, "label_play", typeof(RectTransform), typeof(Text));
		Localised("Title", m, 640, 600, L.Image, "image_title", typeof(RectTransform), typeof(Image));
		Localised("TitleSprite", m, 640, 520, L.SpriteRenderer, "image_title", typeof(SpriteRenderer));
	}

	static GameObject Localised(string name, Transform m, float x, float y, L type, string key, params Type[] components)
	{
		GameObject g = MenuScenes.Add(name, m, components);
		g.transform.position = new Vector3(x, y);
		SwitchAssetLocalisation s = g.AddComponent<SwitchAssetLocalisation>();
		s.assetType = type;
		s.keyValue = key;
		s.t = g.GetComponent<Text>();
		s.i = g.GetComponent<Image>();
		s.s = g.GetComponent<SpriteRenderer>();
		return g;
	}
}
