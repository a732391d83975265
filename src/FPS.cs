/*
 * Counts frames in windows of about one second and draws the last count as a label at the screen
 * centre; the object survives scene loads.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
	
	float timeA;
 
	public int fps;
	public int lastFPS;
	public GUIStyle textStyle ;
	
	void Start () {
		timeA = Time.time;
		DontDestroyOnLoad (this);
	}
	void Update () {
		if (Time.time - timeA <= 1) {
			fps++;
		} else {
			lastFPS = fps+1;
			timeA = Time.time;
			fps = 0;
		}
	}
	void OnGUI(){
		GUI.Label (new Rect (Screen.width / 2, Screen.height / 2, 30, 30), string.Empty + lastFPS,textStyle);
	}
}
