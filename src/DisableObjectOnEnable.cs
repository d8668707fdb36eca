/*
 * Each time this object becomes active, it deactivates the assigned target object.
 */
using UnityEngine;

public class DisableObjectOnEnable : MonoBehaviour
{

    public GameObject objectToDisable;
    

    void OnEnable()
    {
        objectToDisable.SetActive(false);
    }
}
