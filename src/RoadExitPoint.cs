using UnityEngine.UI;
using UnityEngine;

public class RoadExitPoint : MonoBehaviour
{
	public UIManagerGamePlay _UiManagergamePlay;
	private Text float_xp_value;
	private TweenPosition _GetXpTextTween;	
	// Use this for initialization
	void Start ()
	{
		float_xp_value = GameObject.FindWithTag ("float_xp_value").GetComponent<Text> ();
		_UiManagergamePlay=GameObject.Find("UI Manager GamePlay").GetComponent<UIManagerGamePlay>();
		_GetXpTextTween=GameObject.FindWithTag ("float_xp_value").GetComponent<TweenPosition> ();
	}
	//when player cross the road exit point
	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "player_engine") 
		{
			RoadCrossEntryPoint._roadEntryPoint = false;
			gameObject.GetComponent<Collider> ().enabled = false;
			if (PlayHorn._hornPlayCount == 1)
			{
				print ("Add 150 xp");
				float_xp_value.text = "+150\nxp";//update float text gui
				_GetXpTextTween.ResetToBeginning ();
				_GetXpTextTween.PlayForward ();
				_UiManagergamePlay._givenLevelXP = _UiManagergamePlay._givenLevelXP + 150;//update total xp

			} 

			else if(PlayHorn._hornPlayCount == 0)
			{
				if (_UiManagergamePlay._givenLevelXP >= 100)
				{
						print ("100 XP Deduct");
						float_xp_value.text = "-100\nxp";//update float text gui
						_GetXpTextTween.ResetToBeginning ();
						_GetXpTextTween.PlayForward ();
						_UiManagergamePlay._givenLevelXP = _UiManagergamePlay._givenLevelXP - 100;//update total xp
				}
					
			}
			PlayHorn._hornPlayCount = 0;//the horn counts for this crossing only
		}
	}
}
