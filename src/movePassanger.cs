using UnityEngine;

public class movePassanger : MonoBehaviour
{
    /// <summary>
    /// Cleared by GameManager when a level starts and set by ParkingSlider once the bus is parked.
    /// </summary>
    public static bool walk;
    public Transform target;
    public float speed = 1.5f;

    // Update is called once per frame
    void Update()
    {
        if (walk)
        {
            transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }
    }
}
