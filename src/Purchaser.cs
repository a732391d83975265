using UnityEngine;

public class Purchaser : MonoBehaviour
{
	//set when the store has given coins, GotPoint_sheet shows the congrats sheet and clears it
	public static bool GetcoinsCongrats;
}
