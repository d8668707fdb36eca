/*
 * Decides each frame whether the player is parked by reading the hit flags of ParkingTrigger
 * components found in the scene. When the first four all report a hit, the parking mesh turns
 * green and the completion slider is shown. Otherwise every running coroutine is stopped, the mesh
 * returns to white and the slider is hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ParkingChecker : MonoBehaviour
{
    public static int parkingCount = 0;
    public MeshRenderer parkingMesh;
    public GameObject parkingCompleteSlider;
    
    public ParkingTrigger[] parkingTrigger;

    void Awake()
    {
        // A static field keeps its value across scene loads, so it is reset here.
        parkingCount = 0;
    }

    // Use this for initialization
    void Start()
    {
        parkingTrigger = FindObjectsOfType<ParkingTrigger>();
        parkingCompleteSlider.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // This needs at least four triggers to have been found. If any one of them clears its hit
        // flag, parking is undone.
        if (parkingTrigger[0].hit && parkingTrigger[1].hit && parkingTrigger[2].hit && parkingTrigger[3].hit)
        {
            // While all four stay hit, a new coroutine starts every frame.
            StartCoroutine(ParkingCompleteRoutine());
        }
        else
        {

            StopParkingRoutine();
        }
    }

    IEnumerator ParkingCompleteRoutine()
    {
        parkingMesh.material.SetColor("_Color", Color.green);
        parkingCompleteSlider.SetActive(true);
        yield return new WaitForSeconds(3f);


    }

    public void StopParkingRoutine()
    {
        StopAllCoroutines();
        parkingMesh.material.SetColor("_Color", Color.white);
        parkingCompleteSlider.SetActive(false);
    }

}
