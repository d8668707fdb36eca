/*
 * Runs the vehicle selection screen. The arrow handlers cycle index through 0 to 3 and show only
 * the matching vehicle and description. vehiclesSelection stores the chosen truck in a static
 * field before loading levelName.
 */
using UnityEngine;

public class SelectionManager : MonoBehaviour {
	private int index;
	public GameObject[] vehicles;
	public GameObject[] descriptions;
	public string levelName;
	void Awake () {
		Time.timeScale = 1;
	}
	public void backToMain () {
		Application.LoadLevel ("StartMenu");
	}
	public void vehiclesSelection (int num) {
		TruckSwitchManager.SELECTED_TRUCK = num;
		Application.LoadLevel (levelName);
	}
	public void changeDiscription (int number) {
		for (int i = 0; i < descriptions.Length; i++) {
			if (number == i) {
				descriptions [i].SetActive (true);
			}
			else
				descriptions [i].SetActive (false);
		}
	}
	void showAndHide (int number) {
		for (int i = 0; i < vehicles.Length; i++) {
			if (number == i) {
				vehicles [i].SetActive (true);
			}
			else
				vehicles [i].SetActive (false);
		}
	}

	/// <summary>
	/// Wraps around: from 0 it goes to 3, and moveRight wraps from 3 to 0. Because of this, only
	/// the first four entries of each array are ever shown.
	/// </summary>
	public void moveLeft () {
		if (index <= 0) {
			index = 3;
		} else
			index -= 1;
		
		showAndHide (index);
		changeDiscription (index);
	}
	public void moveRight () {
		if (index >= 3) {
			index = 0;
		} else
			index += 1;
		
		showAndHide (index);
		changeDiscription (index);
	}
}
