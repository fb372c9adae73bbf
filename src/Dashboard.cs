/*
 * Each LateUpdate, reads engine RPM and speed from the required RCC_CarControllerV3 and pushes
 * them to whichever gauge parts are assigned: needle rotations, text labels and a speed slider.
 * Every part of a DeviceConfig is optional, and unset ones are skipped.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RCC_CarControllerV3))]
public class Dashboard : MonoBehaviour
{
    /// <summary>
    /// Serializable so one gauge's parts and its needle sweep edit as one group in the inspector;
    /// minAngle and maxAngle bound the needle's rotation.
    /// </summary>
    [System.Serializable]
    public class DeviceConfig
    {
        public Transform transform;
        public Text uiPresentation;
        public Slider slider;

        [Space]
        public float minAngle;
        public float maxAngle = 180;
    }

    public DeviceConfig tahometer;
    public DeviceConfig speedometer;
    public DeviceConfig barometer;

    RCC_CarControllerV3 carController; 

    [Range(0, 20)]
    public float speedMultiplier = 1f;

    void Start()
    {
        carController = GetComponent<RCC_CarControllerV3>();   
    }

    void LateUpdate()
    {
        if(tahometer.transform) {
            // The fraction of maximum RPM picks the needle angle: 3000 of 6000 rpm with 0..180
            // gives 90, applied as -90 about Z. Lerp clamps the fraction, so over-limit RPM pins
            // the needle at maxAngle.
            float t = Mathf.Abs(carController.engineRPM / carController.maxEngineRPM);
            float a = Mathf.Lerp(tahometer.minAngle, tahometer.maxAngle, t);
            tahometer.transform.localRotation = Quaternion.Euler(0, 0, -a);
        }

        if (tahometer.uiPresentation)
        {
            tahometer.uiPresentation.text = Mathf.Abs((int)carController.engineRPM).ToString();
        }
        if (speedometer.transform)
        {
            float t = Mathf.Abs(carController.speed / carController.maxspeed);
            float a = Mathf.Lerp(speedometer.minAngle, speedometer.maxAngle, t);
            speedometer.transform.localRotation = Quaternion.Euler(0, 0, -a);
        }

        if (speedometer.uiPresentation)
        {
            // The label shows speed scaled by speedMultiplier and truncated to a whole number,
            // while the needle and slider use raw speed against maxspeed.
            speedometer.uiPresentation.text = Mathf.Abs((int)(carController.speed * speedMultiplier)).ToString();
        }

        if (speedometer.slider)
        {
            // Scaled to the slider's own maxValue, so a car at maxspeed fills it.
            speedometer.slider.value = Mathf.Abs(carController.speed / carController.maxspeed * speedometer.slider.maxValue);
        }

        if (barometer.transform)
        {

        }
    }
}
