/*
 * Keeps one timed offer across sessions through PlayerPrefs. Start resumes a stored offer or
 * creates a new one, and Update shows the remaining time as hh:mm:ss and ends the offer when its
 * hours run out. Pressing A also ends the current offer.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class SpecialOffer : MonoBehaviour {

	bool anyOffersCurrently = false;

	[Tooltip("The UI to be shown when there is an offer available")]
	public GameObject offersheet;
	public Text offerTimeLeftText;

	DateTime offerStartTime;

	public int offerDurationHours;

    public string specialOfferBike;
	// Use this for initialization
	void Start () {
		//checking if we had an offer before
		if (PlayerPrefs.GetInt ("OFFER_AVAIL") == 1) {
			anyOffersCurrently = true;
			CheckForLastOffer ();
		} else
			CreateOffer ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.A)) {
			if(anyOffersCurrently)
				DestroyLastOffer ();
			else
				Debug.Log("NO OFFERS TO DESTROY!");
		}
		if (anyOffersCurrently) {
			DateTime currentTime = DateTime.Now;
			TimeSpan deltaTime = currentTime.Subtract (offerStartTime);
			int deltaHours = (int)deltaTime.TotalHours;

			if(deltaHours >=offerDurationHours)
			{
				DestroyLastOffer();
				return;
			}
			else
			{
				// One hour is taken off because minutes and seconds count down from 59. For
				// example, a 24-hour offer with 2h 10m 5s elapsed gives 24-2-1 = 21 hours, 49
				// minutes and 54 seconds, shown as "21:49:54".
				int hoursLeft = offerDurationHours - deltaHours - 1;
				string hoursString = string.Empty;
				
				int minLeft = 59 - deltaTime.Minutes;
				string minString = string.Empty;

				int secLeft = 59 - deltaTime.Seconds;
				string secString = string.Empty;

				if(hoursLeft >= 10)
					hoursString = hoursLeft.ToString();
				else
					hoursString = "0" + hoursLeft.ToString();

				if(minLeft >= 10)
					minString = minLeft.ToString();
				else
					minString = "0" + minLeft.ToString();

				if(secLeft >= 10)
					secString = secLeft.ToString();
				else
					secString = "0" + secLeft.ToString();
				
				offerTimeLeftText.text = hoursString + ":" + minString + ":" + secString;
			}
			
		}
	}
    
    void CreateOffer()
	{
        if (!anyOffersCurrently)
		{
			offersheet.SetActive (true);
			anyOffersCurrently = true;
			offerStartTime = DateTime.Now;
			// Saved in the current culture's default date format; CheckForLastOffer parses it back
			// with Convert.ToDateTime.
			PlayerPrefs.SetString("OFFER_START",offerStartTime.ToString());
			Debug.Log("Created a new offer at : "+offerStartTime);

			PlayerPrefs.SetInt ("OFFER_AVAIL", 1);
			// With int arguments Random.Range excludes the upper bound, so this yields 1–6 and the
			// duration is 12 to 72 hours in steps of 12.
			int randomNumber = UnityEngine.Random.Range (1, 7);
			Debug.Log ("The offer was created for duration of " + ((randomNumber * 12)) + " hours");

			offerDurationHours = 12 * (randomNumber);
			PlayerPrefs.SetInt("OFFER_DUR", 12 * (randomNumber));
        }

	}

	void CheckForLastOffer()
	{
		Debug.Log ("Found an old offer!");
		offerDurationHours = PlayerPrefs.GetInt ("OFFER_DUR");
		string lastOfferTime = PlayerPrefs.GetString("OFFER_START");
		offerStartTime = Convert.ToDateTime (lastOfferTime);
		var deltatime = DateTime.Now.Subtract (offerStartTime);
		// An expired offer is cleared here, and Start creates no new one in the same run; the next
		// launch sees OFFER_AVAIL 0 and creates one.
		if ((int)deltatime.TotalHours >= offerDurationHours) {
			DestroyLastOffer();
		}
	}

	public void DestroyLastOffer()
	{
		offersheet.SetActive (false);
		anyOffersCurrently = false;
		// With this flag at 0, the next Start calls CreateOffer instead of resuming.
		PlayerPrefs.SetInt ("OFFER_AVAIL", 0);

	}
}
