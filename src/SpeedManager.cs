using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;
public class SpeedManager : MonoBehaviour
{
	public Text _speedLimit;

	public static int _previousSpeedLimit,_currentSpeedLimit;
	private UIManagerGamePlay _uiManagerGamePlay;
	private Text float_xp_value;
	private MySpeedController _mySpeedController;
	private TweenPosition _GetXpTextTween;
	// Use this for initialization
	void Start ()
	{
		//start speed
		_previousSpeedLimit = 0;
		_currentSpeedLimit = 80;
		float_xp_value = GameObject.FindWithTag ("float_xp_value").GetComponent<Text> ();
		_GetXpTextTween=GameObject.FindWithTag ("float_xp_value").GetComponent<TweenPosition> ();
		_speedLimit = GameObject.FindGameObjectWithTag ("speed_limit_value").GetComponent<Text> ();
		_speedLimit.text = _currentSpeedLimit + string.Empty;
		_uiManagerGamePlay=GameObject.Find("UI Manager GamePlay").GetComponent<UIManagerGamePlay>();
		_mySpeedController=GameObject.Find("MySpeedController").GetComponent<MySpeedController>();
	}
	//when player cross the speed point
	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "player_engine" && _previousSpeedLimit != _currentSpeedLimit)
		{
			gameObject.GetComponent<Collider> ().enabled = false;
			_previousSpeedLimit = _currentSpeedLimit;
			_currentSpeedLimit = int.Parse(gameObject.transform.GetChild(0).GetComponent<TextMesh>().text);
			_speedLimit.text = string.Empty + _currentSpeedLimit;
			if (MySpeedController._speedCheckPointCount == 0)//if speed satisfy the condition then add xp
			{
				_mySpeedController.CancelInvokeAfterGetXP ();//cancel invoke-add xp after 2 second...
				print ("Add 200 xp");
				float_xp_value.text = "+200\nxp";//update float text gui
				_GetXpTextTween.ResetToBeginning ();
				_GetXpTextTween.PlayForward ();
				_uiManagerGamePlay._givenLevelXP = _uiManagerGamePlay._givenLevelXP+200;//update total xp

			} 
			//reset the speed check point count for speed point trigger
			MySpeedController._speedCheckPointCount = 0;
			print("speed manager _previousSpeedLimit value ==="+_previousSpeedLimit);
			print("speed manager _currentSpeedLimit value ==="+_currentSpeedLimit);
			print("speed manager _speedCheckPointCount value ==="+MySpeedController._speedCheckPointCount);
		}
	}
}
