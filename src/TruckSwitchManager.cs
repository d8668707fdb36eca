/*
 * Sets up the controls for the chosen truck during gameplay. Start activates only the playerCars
 * entry at the static SELECTED_TRUCK. The button handlers switch the RCC steering mode and change
 * which control panels and 4x/6x buttons are visible.
 */
using UnityEngine;

public class TruckSwitchManager : MonoBehaviour {
	public GameObject btn6x;
	public GameObject btn4x;
	/// <summary>
	/// Set by SelectionManager before the level loads. It also picks which playerHolder child
	/// PlayerPositionManager moves to the spawn point.
	/// </summary>
	public static int SELECTED_TRUCK = 0;
	public GameObject[] playerCars;
	public GameObject streeing, btns;
	float defaultEngineTourque;
	float defaultEngineRPM;
	float defaultTruckSpeed;
	float addedEngineTourque;
	float addedEngineRPM;
 	float addedTruckSpeed;
	bool isPoweredUP;
	bool isStreering;
	public GameObject tlit; 
	void Awake () {
 
	}
	void Start () {
		
		switchManager (SELECTED_TRUCK);
		btn4x.SetActive (false);
		btns.SetActive (false);
 
		addedEngineTourque = defaultEngineTourque + 3000;
		addedEngineRPM = defaultEngineRPM + 4000;

	}


	/// <summary>
	/// Every car is disabled, then only truckNumber is enabled. It must be in range.
	/// </summary>
	public void switchManager (int truckNumber) {
		foreach (var player in playerCars) {
			player.SetActive (false);

		}
		playerCars [truckNumber].SetActive (true);

	}


	/// <summary>
	/// Steering-wheel mode sets the wheel flag and clears the accelerometer flag. Of the three
	/// panels, only tlit is left visible.
	/// </summary>
	public void useStreeingNow () {
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = true;
		streeing.SetActive (false);
		btns.SetActive (false);
		tlit.SetActive (true);
	}

	/// <summary>
	/// Clears both RCC steering flags, so neither the wheel nor the accelerometer steers, and shows
	/// only the streeing panel.
	/// </summary>
	public void useBTNnow () {
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		streeing.SetActive (true);
		btns.SetActive (false);
		tlit.SetActive (false);
	}

	/// <summary>
	/// Accelerometer mode clears the wheel flag, sets the accelerometer flag and shows only btns.
	/// </summary>
	public void useTiltNow () {
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		RCC_Settings.Instance.useAccelerometerForSteering = true;
		streeing.SetActive (false);
		btns.SetActive (true);
		tlit.SetActive (false);
	}

	public void toggleGear () {
	}
	/// <summary>
	/// isPoweredUP starts false, so the first call shows btn4x and hides btn6x, and each later call
	/// swaps them back.
	/// </summary>
	public void changePower () {
		isPoweredUP = !isPoweredUP;
		if (isPoweredUP) {
			
		}
		else if (!isPoweredUP) {
			
		}
		btn6x.SetActive (!isPoweredUP);
		btn4x.SetActive (isPoweredUP);
 
	}

	/// <summary>
	/// isStreering starts false, so the first call hides streeing and shows btns, and each later
	/// call swaps them back.
	/// </summary>
	public void toggleControls () {
		isStreering = !isStreering;
		if (isStreering) {
			
		} else if (!isStreering) {
			
		} 
		streeing.SetActive (!isStreering);
		btns.SetActive (isStreering);
	}
}
