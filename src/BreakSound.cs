/*
 * MonoBehaviour with empty Start and Update, so it adds no behaviour.
 */
using UnityEngine;

public class BreakSound : MonoBehaviour
{


	#region Function Start
	void Start()
	{

	}
	void Update()
	{

	}
	#endregion
}
