using UnityEngine;

public class WheelSuspension : MonoBehaviour
{

    public GameObject wheel;

    // Update is called once per frame
    void Update()
    {
        // This keeps the object 0.32 units above the wheel's local y. For example, a wheel at -0.1
        // puts it at 0.22, while x and z are left unchanged.
        transform.localPosition = new Vector3(transform.localPosition.x, wheel.transform.localPosition.y + 0.32f, transform.localPosition.z);
    }
}
