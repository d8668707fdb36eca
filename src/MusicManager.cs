/*
 * Keeps a single music object alive across scenes whose build index is below 5 and destroys it
 * once a scene at index 5 or higher is loaded.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
	public static MusicManager instance ;
	void Start ()
	{
		if (!instance) {
			instance = this;
		} else 
		{
			Destroy (gameObject);
		}
	}

	void Update () {
		Debug.Log (Application.loadedLevel);
		if (Application.loadedLevel < 5) {
			DontDestroyOnLoad (transform.gameObject);
		} else 
		{
			Destroy (transform.gameObject);
		}
	}

}
