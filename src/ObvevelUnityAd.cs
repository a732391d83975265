/*
 * Keeps a single ad object alive across scene loads, and when a rewarded video finishes, pays the
 * reward whose number was stored in the REWARD_VIDEO preference before the ad was shown. Coins go
 * straight to TOTAL_COIN, while the other rewards call the gameplay, menu or shop script found in
 * the scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ObvevelUnityAd : MonoBehaviour
{
	public static ObvevelUnityAd _ObvevelUnityAdInstance;

	void Awake()
	{
		// A copy arriving with a later scene load destroys itself at once, so the first instance
		// stays the only one.
		if (_ObvevelUnityAdInstance)
		{
			DestroyImmediate(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);//keep this object alive across scene changes
			_ObvevelUnityAdInstance = this;
		}
	}

	//show the rewarded video, the reward is given by PlayerPrefs "REWARD_VIDEO" and paid once
	public void ShowRewardedAd()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	void HandleShowResult(ShowResult result)
	{
		// A skipped or failed ad pays nothing and leaves the stored reward number in place.
		if (result != ShowResult.Finished)
			return;
		int reward = PlayerPrefs.GetInt("REWARD_VIDEO");
		// Cleared before paying, so a later finished ad with no new number reads 0, which matches
		// no case.
		PlayerPrefs.SetInt("REWARD_VIDEO", 0);
		switch (reward)
		{
			case 1://free cash
				UIController._unityReward_200 = true;
				PlayerPrefs.SetInt("TOTAL_COIN", PlayerPrefs.GetInt("TOTAL_COIN") + 200);
				break;
			case 2://store video
				UIController._unityReward_500 = true;
				PlayerPrefs.SetInt("TOTAL_COIN", PlayerPrefs.GetInt("TOTAL_COIN") + 500);
				break;
			case 3:
				FindObjectOfType<UIManagerGamePlay>().RespwanWatchVideoWhenCrashed();
				break;
			case 4:
				FindObjectOfType<UIManagerGamePlay>().AddMoreTime2ndChance();
				break;
			case 5:
				FindObjectOfType<UIManagerGamePlay>().CashDoubler();
				break;
			case 6://five videos unlock train 2
				PlayerPrefs.SetInt("FIVE_VIDEO", PlayerPrefs.GetInt("FIVE_VIDEO") + 1);
				FindObjectOfType<UIController>().FiveVideoButtonTextChange();
				FindObjectOfType<TrainShop>().WatchFiveVideoUnlock2ndTrain();
				break;
		}
	}
}
