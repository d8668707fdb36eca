/*
 * Runs the truck shop screen. Awake reads the purchase flags from PlayerPrefs, and Start shows the
 * saved cash and sets the buy, play and price buttons for the first three trucks. Each
 * unlockVehicle method either opens the out-of-cash panel or takes the price from the saved cash.
 * On a purchase it also saves the truck's flag and reruns Start to refresh the display.
 */
using UnityEngine;
using UnityEngine.UI;

public class vehicleLockManager : MonoBehaviour {
	public Text plyerCash;
	public GameObject outOfCash;
	public GameObject truckHolder;
	/// <summary>
	/// Purchase flags. 0, which GetInt also returns for a missing key, means not bought, and 1 or
	/// more means bought.
	/// </summary>
	int firstTruckIsLocked;
	int secondTruckIsLocked;
	int thridTruckIsLocked;
	int forthTruckIsLocked;
	/// <summary>
	/// Prices are compared directly with the saved playerCash value.
	/// </summary>
	int firstTruckPrice = 5000;
	int secondTruckPrice = 10000;
	int thirdTruckPrice = 15000;
	int forthTruckPrice = 25000;
	public GameObject buyBTN1, playBTN1, priceBTN1;
	public GameObject buyBTN2, playBTN2, priceBTN2;
	public GameObject buyBTN3, playBTN3, priceBTN3;
	void Awake () {
		firstTruckIsLocked = PlayerPrefs.GetInt ("firstLocked");
		Debug.Log (firstTruckIsLocked + " this is my value");
		secondTruckIsLocked = PlayerPrefs.GetInt ("secondLocked");
		thridTruckIsLocked = PlayerPrefs.GetInt ("thirdLocked");
		forthTruckIsLocked = PlayerPrefs.GetInt ("forthLocked");
	}
	void Start () {
		plyerCash.text = string.Empty + PlayerPrefs.GetInt ("playerCash").ToString ();
		unlockFirstTruck ();
		unlockSecondTruck ();
		unlockThirdTruck ();
	}
	void Update () {
		
	}
	/// <summary>
	/// If the truck is not bought, this shows buy and hides play. If it is bought, this hides buy
	/// and price and shows play. Negative values match neither branch and change nothing.
	/// </summary>
	void unlockFirstTruck () {
		if (firstTruckIsLocked == 0) {
			buyBTN1.SetActive (true);
			playBTN1.SetActive (false);
		} else if(firstTruckIsLocked >= 1){
			buyBTN1.SetActive (false);
			priceBTN1.SetActive (false);
			playBTN1.SetActive (true);

		}
	}
	void unlockSecondTruck () {
		if (secondTruckIsLocked == 0) {
			buyBTN2.SetActive (true);
			playBTN2.SetActive (false);
		} else if(secondTruckIsLocked >= 1){
			buyBTN2.SetActive (false);
			priceBTN2.SetActive (false);
			playBTN2.SetActive (true);

		}
	}
	void unlockThirdTruck () {
		if (thridTruckIsLocked == 0) {
			buyBTN3.SetActive (true);
			playBTN3.SetActive (false);
		} else if(thridTruckIsLocked >= 1){
			buyBTN3.SetActive (false);
			priceBTN3.SetActive (false);
			playBTN3.SetActive (true);

		}
	}
	/// <summary>
	/// Swaps the truck list for the out-of-cash panel; backToSelection swaps them back.
	/// </summary>
	void ShowOutOfCash () {
		truckHolder.SetActive (false);
		outOfCash.SetActive (true);
	}
	public void backToSelection () {
		truckHolder.SetActive (true);
		outOfCash.SetActive (false);
	}
	/// <summary>
	/// For example, with 7000 saved, buying this truck at 5000 leaves 2000 and saves firstLocked as
	/// 1. With 4000 saved, only the out-of-cash panel opens.
	/// </summary>
	public void unlockVehicleONE () {
		if (PlayerPrefs.GetInt ("playerCash") < firstTruckPrice) {
			ShowOutOfCash ();
		} else if (PlayerPrefs.GetInt ("playerCash") >= firstTruckPrice) {
			PlayerPrefs.SetInt ("playerCash", PlayerPrefs.GetInt ("playerCash") - firstTruckPrice);
			firstTruckIsLocked = 1;
			PlayerPrefs.SetInt ("firstLocked", firstTruckIsLocked);
			unlockFirstTruck ();
			// Rerunning Start reloads the cash text and reapplies the buttons for the first three
			// trucks.
			Start ();
		}
	}

	public void unlockVehicleTWO () {
		if (PlayerPrefs.GetInt ("playerCash") < secondTruckPrice) {
			ShowOutOfCash ();
		} else if (PlayerPrefs.GetInt ("playerCash") >= secondTruckPrice) {
			PlayerPrefs.SetInt ("playerCash", PlayerPrefs.GetInt ("playerCash") - secondTruckPrice);
			secondTruckIsLocked = 1;
			PlayerPrefs.SetInt ("secondLocked", secondTruckIsLocked);
			Start ();
		}
	}
	public void unlockVehicleThird () {
		if (PlayerPrefs.GetInt ("playerCash") < thirdTruckPrice) {
			ShowOutOfCash ();
		} else if (PlayerPrefs.GetInt ("playerCash") >= thirdTruckPrice) {
			PlayerPrefs.SetInt ("playerCash", PlayerPrefs.GetInt ("playerCash") - thirdTruckPrice);
			thridTruckIsLocked = 1;
			PlayerPrefs.SetInt ("thirdLocked", thridTruckIsLocked);
			Start ();
		}
	}
	public void unlockVehicleForth () {
		if (PlayerPrefs.GetInt ("playerCash") < forthTruckPrice) {
			ShowOutOfCash ();
		} else if (PlayerPrefs.GetInt ("playerCash") >= forthTruckPrice) {
			// Cash is read fresh from PlayerPrefs for each check and update, so a balance changed
			// on another screen is used.
			PlayerPrefs.SetInt ("playerCash", PlayerPrefs.GetInt ("playerCash") - forthTruckPrice);
			forthTruckIsLocked = 1;
			PlayerPrefs.SetInt ("forthLocked", forthTruckIsLocked);
			Start ();
		}
	}
	public void backToMain () {
		Application.LoadLevel ("startMenu");
	}

}
