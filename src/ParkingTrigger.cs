/*
 * Tracks whether a Player-tagged collider occupies this trigger. ParkingChecker polls the hit flag
 * every frame.
 */
using UnityEngine;

public class ParkingTrigger : MonoBehaviour
{
    ParkingChecker parkingChecker;
    public bool hit;
    // Use this for initialization
    void Start()
    {
        parkingChecker = GetComponentInParent<ParkingChecker>();
    }

    /// <summary>
    /// The flag is set on each overlap step, not only on entry.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            hit = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            hit = false;
        }
    }
}
