// Stands in for the car-physics asset's controller, with only the state these scripts read.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {
    public int direction = 1;
    public float brakeInput;
    public float engineRPM;
    public float maxEngineRPM;
    public float speed;
    public float maxspeed;
}
