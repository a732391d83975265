using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;

public class chart_Ads : MonoBehaviour
{
	public static chart_Ads chart_AdsInstance;
	

	

	void Awake ()
	{
		if (chart_AdsInstance)
		{
			DestroyImmediate (gameObject);
		} else
		{
			DontDestroyOnLoad (gameObject);
			chart_AdsInstance = this;
		}
		
	}
	
	// Use this for initialization
	void Start ()
	{
		//this caches the first interstitial in openning of the Game
		Chartboost.setAutoCacheAds(true);
		Chartboost.cacheInterstitial(CBLocation.Default);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	//show Chartboost interstitial
	public void ShowAds ()
	{
		if (PlayerPrefs.GetInt ("OfferspecialNoAds") != 1) {
			print ("chartboost");
			if (Chartboost.hasInterstitial (CBLocation.Default)) {
				Chartboost.showInterstitial (CBLocation.Default);
			} else
				Chartboost.cacheInterstitial (CBLocation.Default);
		}
	}
}
