/*
 * Runs the end-of-level sequence once parking completes. It hides the checker's first child,
 * disables the attached audio, shows the current level's fireworks and end camera, and lets
 * passengers walk. Timed calls then stop the fireworks after four seconds and report completion
 * after five.
 */
using UnityEngine;

public class ParkingSlider : MonoBehaviour
{

    public GameObject[] cameras;
    public GameObject endCamera;
    public GameObject[] fireworks;
    public AudioSource mAudioSource;


    // Use this for initialization
    void Start()
    {
        // The current level index must be within both the cameras and fireworks arrays.
        endCamera = cameras[PlayerPositionManager.currentLevel];
    }
    public void ParkingComplete()
    {
        FindObjectOfType<ParkingChecker>().transform.GetChild(0).gameObject.SetActive(false);
        GetComponent<AudioSource>().enabled = false;
        fireworks[PlayerPositionManager.currentLevel].SetActive(true);
        movePassanger.walk = true;
        endCamera.SetActive(true);
        Invoke("stopfire", 4f);
        Invoke("complete", 5f);
    }

    void complete()
    {
        GameManager.instance.levelComplete();
    }
    void stopfire()
    {
        fireworks[PlayerPositionManager.currentLevel].SetActive(false);
    }
    public void off()
    {
        // Hides the object by scaling it to zero while leaving it active.
        gameObject.transform.localScale = new Vector3(0, 0, 0);
    }
}
