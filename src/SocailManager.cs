/*
 * Menu button handlers that reset the time scale, open a URL, load a scene by name, set the stored
 * player name to an empty string, or quit the game.
 */
using UnityEngine;
using UnityEngine.UI;
public class SocailManager : MonoBehaviour
{
 
	void Start () {
		Time.timeScale = 1;

	}

	void Update () {
	}

	public void openThisLink (string link) {
		Application.OpenURL (link);

	}
	public void gotoLevel (string levelName) {
		Application.LoadLevel (levelName);
	}

	public void getUserName () {
		PlayerPrefs.SetString ("playerName", string.Empty);

	}

	public void quitGame () {
		Application.Quit ();
	}
}
