/*
 * Shows a number that starts at 5 each time the object is enabled and drops by one on each
 * decrement event while it stays enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathCountdown : MonoBehaviour
{
	private int countdownRange = 5;

	private void OnEnable(){
		EventHandler.OnTriggerDecrementDeathCountdown += DecrementCountdown;
		ResetCountdown();
	}

	private void OnDisable(){
		EventHandler.OnTriggerDecrementDeathCountdown -= DecrementCountdown;
	}

	private void DecrementCountdown(){
		countdownRange--;
		GetComponent<Text>().text = countdownRange.ToString();
	}


	private void ResetCountdown(){	
		countdownRange = 5;	
		GetComponent<Text>().text = countdownRange.ToString();
	}
}
