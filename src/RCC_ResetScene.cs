using UnityEngine;

/// <summary>
/// Test script.
/// </summary>
public class RCC_ResetScene : MonoBehaviour {

    /// <summary>
    /// Reloads by build index, so the scene must be in the build list.
    /// </summary>
    void Update () {

        // Resetting current scene when pressed R key.
        if (Input.GetKeyUp(KeyCode.R))
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);

	}

}
