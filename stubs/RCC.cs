// Stand-in for the car-controller plug-in: the controller is an empty behaviour (the car physics
// are not rebuilt), and the settings hold the two steering flags the game sets.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour { }

public class RCC_Settings
{
    public static RCC_Settings Instance = new RCC_Settings();
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}
