using UnityEngine;
using System.Collections.Generic;

namespace ZenFulcrum.Track
{
	//generate the train at the starting point
	public class TrainGenerator : MonoBehaviour
    {
		public List<GameObject>_TrainPrefab;
		// Use this for initialization
		void Awake()
		{
			Instantiate(_TrainPrefab[PlayerPrefs.GetInt("SELECTED_TRAIN")-1],this.transform.position,Quaternion.identity);
		}
    }
}
