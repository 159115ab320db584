// Stand-in for SmartLocalization's LanguageManager (outside code, not rebuilt): a plain stand-in.
// A language's texts are read from Resources/localisation/<code>.txt, one "key=value" a line;
// English ("en") is loaded at first use.
using System.Collections.Generic;
using UnityEngine;

namespace SmartLocalization
{
	public class LanguageManager : MonoBehaviour
	{
		static LanguageManager instance;
		Dictionary<string, string> texts = new Dictionary<string, string>();

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject o = new GameObject();
					o.name = "LanguageManager";
					instance = o.AddComponent<LanguageManager>();
					DontDestroyOnLoad(o);
					instance.ChangeLanguage("en");
				}
				return instance;
			}
		}

		public void ChangeLanguage(string languageCode)
		{
			TextAsset asset = (TextAsset)Resources.Load("localisation/" + languageCode, typeof(TextAsset));
			texts.Clear();
			foreach (string line in asset.text.Split('\n'))
			{
				int i = line.IndexOf('=');
				if (i > 0)
					texts[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
			}
		}

		/// <summary>Null for a key that the language lacks.</summary>
		public string GetTextValue(string key)
		{
			string value;
			texts.TryGetValue(key, out value);
			return value;
		}
	}
}
