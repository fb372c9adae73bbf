/*
 * Spins this object about its local up axis at speed degrees per second.
 */
using UnityEngine;

public class GRCamRotate : MonoBehaviour {
	Transform m_transform;
    public float speed = 0.3f;

    void Start () {
		m_transform = transform;
	}

	void Update () {
		m_transform.Rotate (Vector3.up * speed * Time.deltaTime);
	}
}
