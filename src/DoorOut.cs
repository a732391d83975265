/*
 * Drives a station stop. Each frame it shows the train model chosen by the saved SELECTED_TRAIN
 * value. UI buttons call OpenTheDoor and DoorClosed to play that train's door tweens forward or in
 * reverse. Opening the door also copies the saved distance and time strings and sets one movement
 * flag; Update then waits four seconds, walks a passenger out and, when the passenger arrives,
 * raises levelmove. Closing the door raises levelmove directly, and once levelmove has run for
 * over a second, levelLoad turns the saved loadlevel number into SELECTED_LEVEL, loads the
 * matching scene and sets the static showingrest flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DoorOut : MonoBehaviour
{

	/// <summary>
	/// Static, so it outlives the scene change started by levelLoad. levelLoad sets it true and
	/// Start clears it, so a DoorOut in the newly loaded scene would reset it when it starts.
	/// </summary>
	public static bool showingrest ;

	/// <summary>
	/// Update activates one of these six and deactivates the other five, choosing by SELECTED_TRAIN
	/// values 1 to 6 in this order.
	/// </summary>
	public GameObject DowntownTrain_1 ;
	public GameObject VictoriaTrain_2 ;
	public GameObject IronWheelTrain_3 ;
	public GameObject GreenHillsTrain_4 ;
	public GameObject OffRoadTrain_5 ;
	public GameObject DoubleDekerTrain_6 ;


	public GameObject Open_DoorButton ;
	public GameObject Close_DoorButton ;
	public GameObject passangerOutMsg ;
	public GameObject DoorCloseMsg ;


	//Train 1	
	public TweenRotation tweenOpenDoor1_1 ;
	public TweenRotation tweenOpenDoor1_2 ;	
	public TweenPosition PassWalk1_2 ;
	public GameObject SittingPass1_1 ;
	public GameObject WalkingPass1_2 ;
	/// <summary>
	/// Set when a passenger reaches the exit or when the door is closed. While it is true, Update
	/// counts countdown up and calls levelLoad once more than one second has passed.
	/// </summary>
	bool levelmove ;
	/// <summary>
	/// There is one flag per passenger-walk block in Update. OpenTheDoor sets the flag paired with
	/// the selected train, and that block clears it when the walking passenger reaches its target
	/// x.
	/// </summary>
	bool movement1 ;
	bool movement2 ;
	bool movement3 ;
	bool movement4 ;
	bool movement5 ;
	bool movement6 ;
	float countdown;
	/// <summary>
	/// All six walk blocks share this value, and it only ever increases. The four-second wait
	/// therefore counts from the first frame any flag is set, and nothing here resets it.
	/// </summary>
	float passengerCountdown;
	
	//Train 2
	public TweenPosition tweenOpenDoor2_1 ;	
	public TweenPosition PassWalk2_2 ;
	public GameObject SittingPass2_1 ;
	public GameObject WalkingPass2_2 ;
	
	//Train 3
	public TweenRotation tweenOpenDoor3_1 ;
	public TweenRotation tweenOpenDoor3_2 ;
	public TweenPosition PassWalk3_2 ;
	public GameObject SittingPass3_1 ;
	public GameObject WalkingPass3_2 ;
	
	//Train 4
	public TweenPosition tweenOpenDoor4_1 ;
	public TweenPosition PassWalk4_2 ;
	public GameObject SittingPass4_1 ;
	public GameObject WalkingPass4_2 ;
	
	//Train 5
	public TweenPosition tweenOpenDoor5 ;
	public TweenPosition PassWalk5 ;
	public GameObject SittingPass5 ;
	public GameObject WalkingPass5 ;
	
	//Train 6
	public TweenPosition tweenOpenDoor6_1 ;
	public TweenPosition tweenOpenDoor6_2 ;
	public TweenPosition PassWalk6 ;
	public GameObject SittingPass6 ;
	public GameObject WalkingPass6 ;
	

	// Use this for initialization
	void Start ()
	{
		// The open button starts visible and the close button hidden. OpenTheDoor hides the open
		// button and DoorClosed hides the close button.
		Open_DoorButton.GetComponent<Image> ().enabled = true;
		Close_DoorButton.GetComponent<Image> ().enabled = false;
	
		movement1 = false ;
		movement2 = false ;
		movement3 = false ;
		movement4 = false ;
		movement5 = false ;
		movement6 = false ;
		
		showingrest = false ;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This runs every frame, so a change to SELECTED_TRAIN takes effect at once. Values
		// outside 1 to 6, including 0 when the key is absent, toggle no train and leave the
		// objects as the scene set them.
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 1) {	
				
			DowntownTrain_1.SetActive (true);
			VictoriaTrain_2.SetActive (false);
			IronWheelTrain_3.SetActive (false);
			GreenHillsTrain_4.SetActive (false);
			OffRoadTrain_5.SetActive (false);
			DoubleDekerTrain_6.SetActive (false);
		}
		
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 2) {	
				
			DowntownTrain_1.SetActive (false);
			VictoriaTrain_2.SetActive (true);
			IronWheelTrain_3.SetActive (false);
			GreenHillsTrain_4.SetActive (false);
			OffRoadTrain_5.SetActive (false);
			DoubleDekerTrain_6.SetActive (false);
		}
	
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 3) {	
			
			DowntownTrain_1.SetActive (false);
			VictoriaTrain_2.SetActive (false);
			IronWheelTrain_3.SetActive (true);
			GreenHillsTrain_4.SetActive (false);
			OffRoadTrain_5.SetActive (false);
			DoubleDekerTrain_6.SetActive (false);
		}
		
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 4) {	
			
			DowntownTrain_1.SetActive (false);
			VictoriaTrain_2.SetActive (false);
			IronWheelTrain_3.SetActive (false);
			GreenHillsTrain_4.SetActive (true);
			OffRoadTrain_5.SetActive (false);
			DoubleDekerTrain_6.SetActive (false);
		}
		
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 5) {	
			
			DowntownTrain_1.SetActive (false);
			VictoriaTrain_2.SetActive (false);
			IronWheelTrain_3.SetActive (false);
			GreenHillsTrain_4.SetActive (false);
			OffRoadTrain_5.SetActive (true);
			DoubleDekerTrain_6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 6) {	
			
			DowntownTrain_1.SetActive (false);
			VictoriaTrain_2.SetActive (false);
			IronWheelTrain_3.SetActive (false);
			GreenHillsTrain_4.SetActive (false);
			OffRoadTrain_5.SetActive (false);
			DoubleDekerTrain_6.SetActive (true);
		}
		
		if(movement1)
		{
			// Frame time is summed, so at 60 frames per second (deltaTime about 0.0167) the
			// passenger starts leaving after roughly 241 frames.
			passengerCountdown += 1f * Time.deltaTime;
			
			if(passengerCountdown > 4.0f)
			{
				SittingPass1_1.SetActive(false);
				passangerOutMsg.SetActive(true);
				// Once the wait passes four seconds, this branch runs on every frame, so
				// PlayForward is called again on each frame while the walk tween plays.
				PassWalk1_2.PlayForward();
			}	
		
			Vector3 position = WalkingPass1_2.transform.position ;
			
			// Mathf.Approximately allows only a tiny tolerance, so the walk tween must end at
			// exactly this x. If the tween's end point moves, this target has to move with it;
			// otherwise the flag never clears and no level loads.
			if(Mathf.Approximately(position.x, -17.23f))
			{ 
				passangerOutMsg.SetActive(false);
				movement1 = false ;
				levelmove = true;
			}
		}
		if(movement2)
		{
			passengerCountdown += 1f * Time.deltaTime;
			
			if(passengerCountdown > 4.0f)
			{
				SittingPass2_1.SetActive(false);
				passangerOutMsg.SetActive(true);
				PassWalk2_2.PlayForward();
			}	
		
			Vector3 position = WalkingPass2_2.transform.position ;
			// Each block has its own exit x. The blocks for movement3, movement5 and movement6 all
			// use -16.24.
			if(Mathf.Approximately(position.x, -16.22f))
			{
				passangerOutMsg.SetActive(false);
				
				levelmove = true;
				movement2 = false ;
			}
		}
	
		if(movement3)
		{
			passengerCountdown += 1f * Time.deltaTime;
			
			if(passengerCountdown > 4.0f)
			{
				SittingPass3_1.SetActive(false);
				passangerOutMsg.SetActive(true);
				PassWalk3_2.PlayForward();
			}
			
			Vector3 position = WalkingPass3_2.transform.position ;	
			if(Mathf.Approximately(position.x, -16.24f))
			{
				passangerOutMsg.SetActive(false);
				levelmove = true;
				movement3 = false ;
			}	
		}
		if(movement4)
		{
			passengerCountdown += 1f * Time.deltaTime;
			
			if(passengerCountdown > 4.0f)
			{
				SittingPass4_1.SetActive(false);
				passangerOutMsg.SetActive(true);
				PassWalk4_2.PlayForward();
			}
			
			
			Vector3 position = WalkingPass4_2.transform.position ;
			if(Mathf.Approximately(position.x, -17.58f))
			{
				passangerOutMsg.SetActive(false);
				levelmove = true;
				movement4 = false ;
			}
		}
		if(movement5)
		{
			passengerCountdown += 1f * Time.deltaTime;
			
			if(passengerCountdown > 4.0f)
			{
				SittingPass5.SetActive(false);
				passangerOutMsg.SetActive(true);
				PassWalk5.PlayForward();
			}
			
			Vector3 position = WalkingPass5.transform.position ;
			if(Mathf.Approximately(position.x, -16.24f))
			{
				passangerOutMsg.SetActive(false);
				levelmove = true;
				movement5 = false ;
			}
		}
		if(movement6)
		{
			passengerCountdown += 1f * Time.deltaTime;
			
			if(passengerCountdown > 4.0f)
			{
				SittingPass6.SetActive(false);
				passangerOutMsg.SetActive(true);
				PassWalk6.PlayForward();
			}
			
			Vector3 position = WalkingPass6.transform.position ;		
			if(Mathf.Approximately(position.x, -16.24f))
			{
				passangerOutMsg.SetActive(false);
				levelmove = true;
				movement6 = false ;
			}	
		}
		// Both a passenger arrival and DoorClosed lead here. countdown is reset to 0 before
		// levelLoad, so the next wait starts from zero.
		if(levelmove)
		{
			countdown += 1f * Time.deltaTime;
			if(countdown > 1.0f)
			{
				DoorCloseMsg.SetActive(false);
				countdown = 0f;
				levelmove = false;
				levelLoad();
			}
		}
	}
	public void OpenTheDoor()
	{
		// Copies the running Distance and Timetime strings into TempDistance and TempTime at the
		// moment the door opens.
		PlayerPrefs.SetString("TempDistance",PlayerPrefs.GetString("Distance"));
		print ("TempDistance"+PlayerPrefs.GetString("TempDistance"));
	
		PlayerPrefs.SetString("TempTime",PlayerPrefs.GetString("Timetime"));
	
		// Selection 1 plays tweenOpenDoor5 and starts movement5, while selection 5 plays both
		// tweenOpenDoor1 tweens and starts movement1. Selections 2, 3, 4 and 6 use the sets with
		// their own numbers. For any other value, only the two copies above happen.
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 1) {	
				
			tweenOpenDoor5.PlayForward ();
			Open_DoorButton.GetComponent<Image> ().enabled = false;
		
			movement5 = true;
		}
		
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 2) {	
				
			tweenOpenDoor2_1.PlayForward ();
			Open_DoorButton.GetComponent<Image> ().enabled = false;			
			movement2 = true;
		}
		
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 3) {	
				
			tweenOpenDoor3_1.PlayForward ();
			tweenOpenDoor3_2.PlayForward ();
			Open_DoorButton.GetComponent<Image> ().enabled = false;			
			movement3 = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 4) {	
				
			tweenOpenDoor4_1.PlayForward ();
			Open_DoorButton.GetComponent<Image> ().enabled = false;			
			movement4 = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 5) {	
				
			tweenOpenDoor1_1.PlayForward ();
			tweenOpenDoor1_2.PlayForward ();
			Open_DoorButton.GetComponent<Image> ().enabled = false;			
			movement1 = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 6) {
			tweenOpenDoor6_1.PlayForward ();
			tweenOpenDoor6_2.PlayForward ();
			Open_DoorButton.GetComponent<Image> ().enabled = false;
			movement6 = true;
		}
	}
	public void DoorClosed()
	{		
		// Reverses the same tweens that OpenTheDoor played for each selection, shows DoorCloseMsg
		// and raises levelmove. The scene therefore loads about one second later without waiting
		// for a passenger.
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 1) {	
			tweenOpenDoor5.PlayReverse ();
			Close_DoorButton.GetComponent<Image> ().enabled = false;
			DoorCloseMsg.SetActive(true);
			levelmove = true ;
		}
		
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 2) {
			
			tweenOpenDoor2_1.PlayReverse ();
			Close_DoorButton.GetComponent<Image> ().enabled = false;
			DoorCloseMsg.SetActive(true);
			levelmove = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 3) {	
				
			tweenOpenDoor3_1.PlayReverse ();
			tweenOpenDoor3_2.PlayReverse ();
			Close_DoorButton.GetComponent<Image> ().enabled = false;
			DoorCloseMsg.SetActive(true);
			levelmove = true;			
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 4) {
				
			tweenOpenDoor4_1.PlayReverse ();
			Close_DoorButton.GetComponent<Image> ().enabled = false;
			DoorCloseMsg.SetActive(true);
			levelmove = true;
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 5) {	
				
			tweenOpenDoor1_1.PlayReverse ();
			tweenOpenDoor1_2.PlayReverse ();
			Close_DoorButton.GetComponent<Image> ().enabled = false;
			DoorCloseMsg.SetActive(true);
			levelmove = true;		
		}
		if (PlayerPrefs.GetInt ("SELECTED_TRAIN") == 6) {
				
			tweenOpenDoor6_1.PlayReverse ();
			tweenOpenDoor6_2.PlayReverse ();
			Close_DoorButton.GetComponent<Image> ().enabled = false;
			DoorCloseMsg.SetActive(true);
			levelmove = true;
		}
	}
	public void levelLoad()
	{
		// Each saved loadlevel from 1 to 10 maps to the same SELECTED_LEVEL and to the scene
		// _LevelN. For example, 3 stores SELECTED_LEVEL 3 and loads _Level3. Any other value loads
		// nothing and leaves showingrest unchanged.
		if (PlayerPrefs.GetInt ("loadlevel") == 1) {
				
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 1);
			// LoadScene takes effect after the current frame, so the showingrest assignment below
			// still runs before the scene changes.
			SceneManager.LoadScene ("_Level1");
			showingrest = true ;
		}
		
		if (PlayerPrefs.GetInt ("loadlevel") == 2) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 2);
			SceneManager.LoadScene ("_Level2");
			showingrest = true ;
		}
		
		if (PlayerPrefs.GetInt ("loadlevel") == 3) {
				
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 3);
			SceneManager.LoadScene ("_Level3");
			showingrest = true ;
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 4) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 4);
			SceneManager.LoadScene ("_Level4");
			showingrest = true ;
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 5) {
				
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 5);
			SceneManager.LoadScene ("_Level5");
			showingrest = true;
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 6) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 6);
			SceneManager.LoadScene ("_Level6");
			showingrest = true ;
		}
		if (PlayerPrefs.GetInt ("loadlevel") == 7) {
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 7);
			SceneManager.LoadScene ("_Level7");
			showingrest = true ;
		}
		
		if (PlayerPrefs.GetInt ("loadlevel") == 8) {
				
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 8);
			SceneManager.LoadScene ("_Level8");
			showingrest = true;
		}
		
		if (PlayerPrefs.GetInt ("loadlevel") == 9) {
				
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 9);
			SceneManager.LoadScene ("_Level9");
			showingrest = true;
		}
		
		if (PlayerPrefs.GetInt ("loadlevel") == 10) {
				
			PlayerPrefs.SetInt ("SELECTED_LEVEL", 10);
			SceneManager.LoadScene ("_Level10");
			showingrest = true;
		}
	}
}
