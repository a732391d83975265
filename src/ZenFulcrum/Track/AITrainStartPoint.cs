/*
 * A one-shot trigger that starts the AI train when the player engine passes. It gives the AI track
 * a target speed of _AITrainSpeed and a force of 10, releases its brakes, raises the static
 * _signalRed, turns the signal material red, and disables its own collider so it fires once.
 */
using UnityEngine;
namespace ZenFulcrum.Track
{
	public class AITrainStartPoint : MonoBehaviour 
	{
		public Track aiTrainTrack;
		public GameObject signal;
		private Material _mat;
		public float _AITrainSpeed;
		public static bool _signalRed;
		public static int _signalFine;
		// Use this for initialization
		void Start () 
		{
			_mat = signal.GetComponent<MeshRenderer>().material;
			_signalRed = false;
			_signalFine = 0;
		}
		
		// Update is called once per frame
		void Update () 
		{
			
		}
		void OnTriggerEnter(Collider coll)
		{
			if(coll.gameObject.tag == "player_engine")
			{
				_signalFine = 0;
                _signalRed = true;
                aiTrainTrack.acceleration.targetSpeed = _AITrainSpeed;
				aiTrainTrack.acceleration.maxForce = 10f;
				aiTrainTrack.brakes.maxForce = 0f;


				 print("Signal Red");
				// The alpha 50/255 is about 0.2, applied to both the base and the emission colour.
				_mat.color = new Color(1,0,0,50/255f);
				_mat.SetColor("_EmissionColor",new Color(1,0,0,50/255f));	

                gameObject.GetComponent<Collider>().enabled = false;			
			}
			
		}
	}
}
