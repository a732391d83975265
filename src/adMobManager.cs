/*
 * Keeps one persistent object that loads and shows three AdMob interstitials (play, level finish,
 * exit), each with its own ad unit ID. Start turns the stored consent choice into the "npa" extra
 * sent with every ad request, then requests all three ads. SetGameConsent updates that choice and
 * requests again. Each Show method checks the stored no-ads offer and adsAllowed, shows its ad if
 * loaded or else starts a new load, and each close handler destroys the spent ad and loads a
 * replacement.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class adMobManager : MonoBehaviour {

	public enum GDPRConsent {Unset, Accept, Deny};

	bool hasShownOnce = false;

	[Tooltip ("Assign the Android IDs here")]
	public string interAndroidIDPlay;
	[Tooltip ("Assign the Android IDs here")]
	public string interAndroidIDGameFinish;
	[Tooltip ("Assign the Android IDs here")]
	public string interAndroidIDGameExit;

	private static adMobManager _instance;
	public static adMobManager myAdmobInstance;

	private InterstitialAd interstitialPlay;
	private InterstitialAd interstitialExit;
	private InterstitialAd interstitialLevel;

	public bool startupAdShown;
	public GameObject concentPromptObj;

	int value;
	/// <summary>
	/// Sent as the "npa" extra: "1" asks AdMob for non-personalized ads, "0" allows personalized
	/// ones.
	/// </summary>
	private string consent;
	bool adsAllowed = true;

	void Awake ()
	{		
		startupAdShown = false;

		// The first instance becomes the shared one; any later copy destroys its own object.
		if(myAdmobInstance != null && myAdmobInstance != this)
		{
			Destroy(this.gameObject);
		}

		else
		{
			myAdmobInstance = this;
		}
	}
		

	// Use this for initialization
	void Start () {
       //  GDPR
		value = PlayerPrefs.GetInt ("myconcent");

        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run and a stored 0 both hide
        // the prompt; other stored values leave it as it is.
        if (!PlayerPrefs.HasKey("myconcent"))
        {
            concentPromptObj.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("myconcent") == 0)///concentprompt
        {
            concentPromptObj.SetActive(false);
        }

        // Missing, 0 and 1 all map to "0"; any other stored value, such as the 2 written by
        // SetGameConsent, gives "1".
        if (value == 0 || value == 1)
		    consent = "0";
            else
            {
                consent = "1";
            }

		// Keeps the manager and its ad objects alive across scene loads.
		DontDestroyOnLoad (this.gameObject);
		myAdmobInstance = this;
		SetAdsOnOff();

        RequestInterstitial();
    }

        /// <summary>
        /// A choice of 0 or 1 is stored as 1 and sends npa "0"; any other choice is stored as 2 and
        /// sends npa "1". Ads are requested again so they carry the new consent value.
        /// </summary>
        public void SetGameConsent(int value)
        {
            if (value == 0 || value == 1)
            {
                consent = "0";
                PlayerPrefs.SetInt("myconcent", 1);
                RequestInterstitial();
            }
            else
            {
                consent = "1";
                PlayerPrefs.SetInt("myconcent", 2);
                RequestInterstitial();            }
        }


        // Update is called once per frame
        void Update () {
	}

    /// <summary>
    /// Refreshes adsAllowed first and loads the three interstitials only when it comes out true.
    /// </summary>
    private void RequestInterstitial()
    {

        Debug.Log("Ads requested");
        SetAdsOnOff();

        if (adsAllowed)
        {
            RequestPlayInterStital();
            RequestLevelsInterStital();
            RequestExitInterStital();
        }
    }

    /// <summary>
    /// Each load builds a new InterstitialAd and registers the close handler on that object only.
    /// </summary>
    private void RequestPlayInterStital()
    {
        interstitialPlay = new InterstitialAd(interAndroidIDPlay);       
        interstitialPlay.OnAdClosed += HandleOnAdClosedPlay;
        AdRequest requestIAdPlay = new AdRequest.Builder().AddExtra("npa", consent).Build();
        interstitialPlay.LoadAd(requestIAdPlay);
    }

    private void RequestExitInterStital()
    {
        interstitialExit = new InterstitialAd(interAndroidIDGameExit);       
        interstitialExit.OnAdClosed += HandleOnAdClosedExit;
        AdRequest requestIAdExit = new AdRequest.Builder().AddExtra("npa", consent).Build();
        interstitialExit.LoadAd(requestIAdExit);
    }

    private void RequestLevelsInterStital()
    {
        interstitialLevel = new InterstitialAd(interAndroidIDGameFinish);
        interstitialLevel.OnAdClosed += HandleOnAdClosedLevels;
        AdRequest requestIAd = new AdRequest.Builder().AddExtra("npa", consent).Build();
        interstitialLevel.LoadAd(requestIAd);
    }

    /// <summary>
    /// If the ad has not finished loading, nothing is shown on this call; a fresh load starts so a
    /// later call can show it.
    /// </summary>
    public void ShowInterAdPlay()
	{        
        if(PlayerPrefs.GetInt("OfferspecialNoAds") != 1)
        {
            SetAdsOnOff();

            if (adsAllowed)
            {
                Debug.Log("Showed adMob interstitial play");
                if (interstitialPlay.IsLoaded())
                {
                    interstitialPlay.Show();
                }
                else
                {
                    RequestPlayInterStital();
                }
            }
        }      
    }

    public void ShowInterAdExit()
    {
        if(PlayerPrefs.GetInt("OfferspecialNoAds") != 1)
        {
            SetAdsOnOff();
            if (adsAllowed)
            {
                Debug.Log("Showed adMob interstitial exit");
                if (interstitialExit.IsLoaded())
                {
                    interstitialExit.Show();
                }
                else
                {
                    RequestExitInterStital();
                }
            }
        }      
    }

    public void ShowInterAdLevelCompletion()
    {
        if(PlayerPrefs.GetInt("OfferspecialNoAds") != 1)
        {
            SetAdsOnOff();

            if (adsAllowed)
            {
                Debug.Log("Showed adMob interstitial levelCompletion");
                if (interstitialLevel.IsLoaded())
                {
                    interstitialLevel.Show();
                }
                else
                {
                    RequestLevelsInterStital();
                }
            }
        }      
    }

    /// <summary>
    /// An interstitial object serves one show: once closed it is destroyed and replaced by a newly
    /// loaded one, so the next Show call has an ad ready.
    /// </summary>
    public void HandleOnAdClosedPlay(object sender, System.EventArgs args)
    {
        interstitialPlay.Destroy();
        RequestPlayInterStital();
    }

    public void HandleOnAdClosedLevels(object sender, System.EventArgs args)
    {
        interstitialLevel.Destroy();
        RequestLevelsInterStital();
    }

    public void HandleOnAdClosedExit(object sender, System.EventArgs args)
    {
        interstitialExit.Destroy();
        RequestExitInterStital();
    }

    /// <summary>
    /// Called before every request batch and every show attempt, so adsAllowed is recomputed from
    /// the current OfferspecialNoAds value each time.
    /// </summary>
    public void SetAdsOnOff()
    {
        if (PlayerPrefs.GetInt("OfferspecialNoAds") == 1)
            adsAllowed = false;
        else
            adsAllowed = false;
    }
}
