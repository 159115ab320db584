// Stand-in for the advert service (outside code, not rebuilt): a plain stand-in. Nothing bought
// removes the ads, so they should show; each request is kept and logged, and nothing is shown.
using System.Collections.Generic;
using UnityEngine;

public class AdController : MonoBehaviour
{
	static AdController instance;
	public List<string> requests = new List<string>();

	public static AdController Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject o = new GameObject();
				o.name = "AdController";
				instance = o.AddComponent<AdController>();
				DontDestroyOnLoad(o);
			}
			return instance;
		}
	}

	public bool ShouldShowAds()
	{
		return true;
	}

	public void RequestAd()
	{
		Keep("ad");
	}

	public void RequestAdmobInterstitial()
	{
		Keep("interstitial");
	}

	void Keep(string what)
	{
		requests.Add(what);
		Debug.Log("ad requested: " + what);
	}
}
