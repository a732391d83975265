/*
 * Polls the static Purchaser.GetcoinsCongrats flag each frame; when set, shows the dimming page,
 * plays the congratulations tween and clears the flag so it fires once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GotPoint_sheet : MonoBehaviour {
	public TweenPosition GotpointsCongts;
	public GameObject OfferSheetBlackPage_store;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Purchaser.GetcoinsCongrats) {
			OfferSheetBlackPage_store.SetActive (true);
			GotpointsCongts.PlayForward ();
			Purchaser.GetcoinsCongrats = false;
		}
	}
	/// <summary>
	/// Hides the dimming page and plays the tween back.
	/// </summary>
	public void GotPointsCross()
	{
		OfferSheetBlackPage_store.SetActive (false);
		GotpointsCongts.PlayReverse ();
	}
}
