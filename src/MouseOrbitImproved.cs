/*
 * Orbits the camera around target at a set distance, auto-spinning horizontally until touch input
 * takes over and resuming once delay seconds pass after the last gesture. One-finger drags change
 * yaw and pitch, while pinches and the scroll wheel change distance, all clamped. Position and
 * rotation are rebuilt every frame from these angles and the distance.
 */
using UnityEngine;

public class MouseOrbitImproved : MonoBehaviour {

    public bool useTouch;
    public Transform target;
    public float distance = 1.5f;
    public int cameraSpeed = 5;
    public float xSpeed = 175.0f;
    public float ySpeed = 75.0f;
    public int yMinLimit = 10;
    public int yMaxLimit = 80;
    public float minDistance = .5f;
    public float maxDistance = 1.5f;
    public float pinchSpeed;
    float lastDist;
    float curDist;
    public int yStart;

    /// <summary>
    /// Yaw (x) and pitch (y) in degrees, seeded from the starting rotation and accumulated from
    /// then on.
    /// </summary>
    float x = 0.0f;
    float y = 0.0f;
    Touch touch;
    bool isManualRotate;
    private float delay = 5f;
    private float startTime;
    private float endTime;

    // Use this for initialization
    void Start()
    {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;

        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }

    void Update()
    {
        if (target && GetComponent<Camera>())
        {

            // The scroll step is proportional to the current distance, so zoom steps grow as the
            // camera moves out: 0.1 of scroll at distance 1.0 adds 0.1.
            distance += Input.GetAxis("Mouse ScrollWheel") * distance;

            distance = Mathf.Clamp(distance, minDistance, maxDistance);
            if (!isManualRotate)
                x += xSpeed * 0.1f * Time.deltaTime;
            else
            {
                // startTime advances from the gesture time by frame deltas, so manual mode ends
                // after delay seconds of frames.
                startTime+=Time.deltaTime;
                isManualRotate = startTime <= endTime;
            }

            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved && useTouch)
                {
                    touch = Input.GetTouch(0);
                    x += touch.deltaPosition.x * xSpeed * 0.02f;
                    y -= touch.deltaPosition.y * ySpeed * 0.02f;
                    ManualRotate();
                }
            }
            if (Input.touchCount > 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    if (useTouch)
                    {
                        Touch touch1 = Input.GetTouch(0);
                        Touch touch2 = Input.GetTouch(1);
                        curDist = Vector2.Distance(touch1.position, touch2.position);
                        // Rebuilds the previous frame's spread by subtracting each touch's delta.
                        lastDist = Vector2.Distance(touch1.position - touch1.deltaPosition, touch2.position - touch2.deltaPosition);
                        // Spread change picks only the sign; the amount is the gap between the two
                        // touch deltas.
                        if (curDist > lastDist)
                            distance += Vector2.Distance(touch1.deltaPosition, touch2.deltaPosition) * pinchSpeed / 10;
                        else
                            distance -= Vector2.Distance(touch1.deltaPosition, touch2.deltaPosition) * pinchSpeed / 10;
                        distance = Mathf.Clamp(distance, minDistance, maxDistance);
                        ManualRotate();
                    }
                }
            }

            // Only pitch is clamped; yaw grows without bound.
            y = ClampAngle(y, yMinLimit, yMaxLimit);

            Quaternion rotation = Quaternion.Euler(y, x, 0);
            Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
            // Places the camera distance units behind target along the rotated forward axis, so it
            // faces target.
            Vector3 position = rotation * negDistance + target.position;

            transform.rotation = rotation;
            transform.position = position;
        }
    }

    void ManualRotate()
    {
        isManualRotate = true;
        startTime = Time.timeSinceLevelLoad;
        // Each gesture restarts the window, pushing back the return to auto-spin.
        endTime = Time.timeSinceLevelLoad + delay;
    }

    static float ClampAngle(float angle, float min, float max)
    {
        // One wrap before the clamp: 370 becomes 10.
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
}
