using UnityEngine;
using UnityEngine.SceneManagement;
public class SplashManager : MonoBehaviour {
	void Start () {
		// The splash stays for 4 seconds, then startMenu loads.
		Invoke ("startGame", 4f);
	}

	void startGame () {
		SceneManager.LoadScene ("startMenu");
	}

	// Update is called once per frame
	void Update () {
		
	}
}
