/*
 * Mirrors the sibling RCC_CarControllerV3 onto reverse and brake light objects each frame, while
 * FrontLightsOn flips the headlights.
 */
using UnityEngine;

public class CarLights : MonoBehaviour {

	public GameObject frontLights;
	public GameObject reverseLights;
	public GameObject brakeLights;

    RCC_CarControllerV3 carController;

    void Start () {
        carController = GetComponent<RCC_CarControllerV3>();

    }

    void Update () {

        // In reverse, the brake lights stay off even while braking; otherwise they show once brake
        // input exceeds 0.1 in either sign.
        if (carController.direction == -1) {
            reverseLights.SetActive(true);
            brakeLights.SetActive(false);
        } else {
            reverseLights.SetActive(false);
            if (Mathf.Abs(carController.brakeInput) > .1f)
                brakeLights.SetActive(true);
            else
                brakeLights.SetActive(false);
        }
    }

    public void FrontLightsOn() {
        frontLights.SetActive(!frontLights.activeSelf);
    }
}
