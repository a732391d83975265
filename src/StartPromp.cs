/*
 * Shows the splash screen only when the shared ad manager's startupAdShown flag is still unset,
 * then hides it after ten seconds or as soon as a Unity Ads rewarded video is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class StartPromp : MonoBehaviour {

	public GameObject splashScreen;
	float timer =10f;
	// Use this for initialization
	void Start () {
		if (!adMobManager.myAdmobInstance.startupAdShown) {
			adMobManager.myAdmobInstance.startupAdShown = true;
		}
		else
		{
			splashScreen.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (timer >= 0f) {
			timer = timer - Time.deltaTime;
		}
		if (timer <= 0f) {
			splashScreen.SetActive(false);
			timer = 0f;
		}
		if (Advertisement.IsReady("rewardedVideo") && splashScreen != null) {
			splashScreen.SetActive(false);
		}
	}
}
