/*
 * Cycles five cameras found by tag. Start appends them to AllCam, and Update turns off the
 * interior view camera three seconds after start. MyMoreCameraSwitch moves to the next camera in
 * the order 0, 1, 2, 3, 4, 0, enables only that one, and sets the static _OrbitOn only while the
 * orbit camera is shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraSwitch : MonoBehaviour {

	public static bool _OrbitOn; 
	public List<Camera> AllCam;
	private int _selectedCamera;
	private bool CountIt;
	private float Countdownfirst;

	// Use this for initialization
	void Start () {
		CountIt = false;
  //---------- adding cameras in my list of camera
		AllCam.Add(GameObject.FindWithTag("back_cam").GetComponent<Camera>());
		AllCam.Add(GameObject.FindWithTag("interiorview_cam").GetComponent<Camera>());
		AllCam.Add(GameObject.FindWithTag("driver_cam").GetComponent<Camera>());
		AllCam.Add(GameObject.FindWithTag("orbit_cam").GetComponent<Camera>());
		AllCam.Add(GameObject.FindWithTag("driverinside_cam").GetComponent<Camera>());
		_OrbitOn = false;

		// The switch uses AllCam[0] to AllCam[4] as these five cameras in this order, so any
		// entries already in the list from the Inspector would shift every index.
		_selectedCamera = 0;
	}
	
	// Update is called once per frame
	void Update () {

		if(CountIt == false)
		{
			// The sum counts seconds. CountIt stops the countdown after the first frame where the
			// sum reaches 3.0, so the interior camera is disabled once.
			Countdownfirst += 1 * Time.deltaTime;
			if(Countdownfirst >= 3.0f)
			{
				GameObject.FindWithTag("interiorview_cam").GetComponent<Camera>().enabled = false;
				Countdownfirst = 0f;
				CountIt = true;
			}
		}
	}
    /// <summary>
    /// Each call enables the next camera and disables the other four, wrapping from index 4 back to
    /// 0.
    /// </summary>
    public void MyMoreCameraSwitch()
	{
		switch (_selectedCamera)
		{
			case 0:
			_selectedCamera = 1;
			_OrbitOn = false;
			AllCam[1].enabled = true;
			AllCam[2].enabled = false;
			AllCam[3].enabled = false;
			AllCam[4].enabled = false;
			AllCam[0].enabled = false;
			break;

			case 1:
			_selectedCamera = 2;
			_OrbitOn = false;
			AllCam[2].enabled = true;
			AllCam[3].enabled = false;
			AllCam[4].enabled = false;
			AllCam[0].enabled = false;
			AllCam[1].enabled = false;
			break;
		
			case 2:
			_selectedCamera = 3;
			_OrbitOn = true;
			AllCam[3].enabled = true;
			AllCam[4].enabled = false;
			AllCam[0].enabled = false;
			AllCam[1].enabled = false;
			AllCam[2].enabled = false;
			break;

			case 3:
			_selectedCamera = 4;
			_OrbitOn = false;
			AllCam[4].enabled = true;
			AllCam[0].enabled = false;
			AllCam[1].enabled = false;
			AllCam[2].enabled = false;
			AllCam[3].enabled = false;
			break;

			case 4:
			_selectedCamera = 0;
			_OrbitOn = false;
			AllCam[0].enabled = true;
			AllCam[1].enabled = false;
			AllCam[2].enabled = false;
			AllCam[3].enabled = false;
			AllCam[4].enabled = false;
			break;
		}
	}
}
