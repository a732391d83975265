/*
 * Pushes the player's cart toward the speed set on a UI slider and shows its speed, acceleration
 * and force as text. Each frame Update reads the slider and, for SelectedTrain 1, the only case
 * with code, calls AppliedForce while the first cart is slower than the slider value. SpeedManage
 * and SpeedManage1 are public alternatives that act on every track or cart.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace ZenFulcrum.Track
{
	public class ControllSpeed : MonoBehaviour 
	{
		public List<Track> _allTrack;
		public Slider _mySlider;
		public float _value;
    public float lastValue;
    public List<TrackCart> _allTrackCart;
		public float _decreaseRate;
		public bool _stop;
		public float _speedIncreaseRate;
		public Text _SpeedText;
		public Text _ForceText;
		public Text _AccText;

		public Vector3 acc;
		public Vector3 Velo;
		public Vector3 LastVelo;
		private Rigidbody _cartRigidbody;
		public float _temp;
		public float force;
	    public float t;
		public int SelectedTrain;
		// Use this for initialization
		void Start () 
		{
			SelectedTrain = 1;
			_speedIncreaseRate = 0.5f;
			_value = _mySlider.value;
			_stop = false;
			_decreaseRate = 2f;
			// Speed, acceleration and force are all read from the first cart only, so
			// _allTrackCart needs at least one entry.
			_cartRigidbody = _allTrackCart[0].GetComponent<Rigidbody>();
		}
		
		// Update is called once per frame
		void Update () 
		{
			_value = _mySlider.value;
			switch (SelectedTrain)
			{
				case 1:
				{	
					if(_cartRigidbody.velocity.magnitude < _value)
					{
						AppliedForce();
					}
					else
					{
						t = 0;
					}
				}
				break;

				case 2:
				break;
				
				case 3:
				break;

				case 4:
				break;

				case 5:
				break;
			}
			
			_SpeedText.text = "Velo : "+_cartRigidbody.velocity.magnitude.ToString("0");

			// The velocity change since the last Update is divided by the fixed step, not the
			// frame time: a change of 0.1 with fixedDeltaTime 0.02 reads as 5. Force is that value
			// times mass.
			acc = (_cartRigidbody.velocity-LastVelo) / Time.fixedDeltaTime;
			LastVelo = _cartRigidbody.velocity;
			
			_temp = acc.magnitude;
			force = (acc * _cartRigidbody.mass).magnitude;
			_ForceText.text = "Force : "+force.ToString("0");
			_AccText.text = "Acc : "+_temp.ToString("0");
		}

		public void SpeedManage()
		{
			if(_allTrack[0].acceleration.targetSpeed < _value)
			{
				foreach (var item in _allTrack) 
				{
					// Raises every track's target speed by _speedIncreaseRate per second, 0.5 by
					// default, while the first track is below the slider value.
					item.acceleration.targetSpeed += Time.deltaTime * _speedIncreaseRate;
				}
				
			}
		}

		public void SpeedManage1()
		{
			foreach (var item in _allTrackCart) 
			{	
                   // Keeps each cart's heading and sets its speed to the slider value times
                   // _speedIncreaseRate, for example 10 × 0.5 = 5.
                   item.GetComponent<Rigidbody>().velocity =
                   item.GetComponent<Rigidbody>().velocity.normalized * _value * _speedIncreaseRate;
			}
		}
		public void AppliedForce()
		{
			// t grows while the speed stays below the slider and is reset once it is reached, so
			// after 2 seconds below it each frame adds 2 along the cart's heading.
			t+= Time.deltaTime;
			_cartRigidbody.AddForce(_cartRigidbody.transform.forward * t,ForceMode.Impulse);
		}
	}
}
