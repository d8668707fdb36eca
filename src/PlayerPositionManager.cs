/*
 * Sets up a gameplay scene for the level stored in the static currentLevel. The matching level
 * item is kept and the car's LookAt is aimed at its ParkingChecker, while every other item is
 * destroyed. After 0.2 seconds the selected truck is moved to the matching spawn point.
 */
using UnityEngine;

public class PlayerPositionManager : MonoBehaviour {
	public static  int currentLevel;
	public GameManager mGameManager;
	public GameObject[] playerPositions, levelItems;
	public GameObject playerHolder;
	void Awake () {
		
	}
	void Start () {
		showHideLevelItems (currentLevel);
		// Invoke calls the method by its name, so renaming playerPosition silently stops the call.
		Invoke ("playerPosition", 0.2f);

	}

	void playerPosition () {
		setPlayerPosition (currentLevel);
	}
	void showHideLevelItems (int num) {
		for (var i = 0; i < levelItems.Length; i++) {
			
			if (i == num) {
				levelItems [i].SetActive (true);
				FindObjectOfType<RCC_CarControllerV3> ().GetComponentInChildren<LookAt> ().SetTarget (levelItems[i].GetComponentInChildren<ParkingChecker>().transform);
			} else {
				Destroy (levelItems [i].gameObject);
			}
		}
	}

	void setPlayerPosition (int num) {
		for (var i = 0; i < playerPositions.Length; i++) {
			if (i == num) {
				// The truck moved is the playerHolder child at index SELECTED_TRUCK, so the child
				// order must match the numbers used on the selection screen.
				playerHolder.transform.GetChild (TruckSwitchManager.SELECTED_TRUCK).gameObject.transform.position = playerPositions [i].transform.position;
				playerHolder.transform.GetChild (TruckSwitchManager.SELECTED_TRUCK).gameObject.transform.rotation = playerPositions [i].transform.rotation;
			}
			else
                playerPositions [i].SetActive (false);
		}
	}
}
