/*
 * Freezes scaled game time whenever this object is enabled, and never restores it here.
 */
using UnityEngine;

public class DisableTime : MonoBehaviour {

    void OnEnable ()
    {
        Time.timeScale = 0;
    }

}
