/*
 * Eases the camera back toward the spot it held when it started or was last enabled, turns it
 * smoothly toward the target, and zooms its field of view with the mouse scroll wheel. Start
 * caches the camera and its field of view, and OnDisable restores that saved value.
 */
using UnityEngine;
using System;

[Serializable]
public class CamSmoothLookAt : MonoBehaviour {
	public Transform target;
	public float damping = 6.0f;
	public float minFov = 10.0f;
	public float maxFov = 60.0f;
	public float fovSensitivity = 20.0f;
	public float fovDamping = 4.0f;
	public float moveSpeed = 2.0f;
	public float moveDamping = 5.0f;
	
	private Vector3 m_Pos;
	
	private float m_fov;
	private float m_savedFov;
	private Camera m_Camera;

	public virtual void Start () {
		m_Pos = transform.position;
		
		// The camera lookup happens only here, so every later field-of-view step is skipped when
		// the object has no Camera.
		m_Camera = (Camera) GetComponent(typeof(Camera));
		
		if (m_Camera) {
			m_fov = m_Camera.fieldOfView;
			m_savedFov = m_Camera.fieldOfView;
		}
		
		if (rigidbody) {
			rigidbody.freezeRotation = true;
		}
	}
	
	public virtual void OnEnable () {
		m_Pos = transform.position;
		
		// On first activation Unity runs OnEnable before Start, so m_Camera is still null here and
		// Start sets m_fov instead.
		if (m_Camera) {
			m_fov = m_Camera.fieldOfView;
		}
	}
	
	public virtual void OnDisable () {
		if (m_Camera) {
			m_Camera.fieldOfView = m_savedFov;
		}
	}
	
	virtual public void LateUpdate () {
		if (!target)
			return;
		
		Vector3 wantedLookAt;
		
		// Aims at the rigidbody's center of mass when there is one, otherwise at the transform's
		// origin.
		if (target.rigidbody) {
			wantedLookAt = target.rigidbody.worldCenterOfMass;
		} else {
			wantedLookAt = target.position;
		}
		
		float elapsedTime = moveSpeed*Time.deltaTime;
		
		transform.position = Vector3.Lerp(transform.position, m_Pos, moveDamping*Time.deltaTime);

		Quaternion currentRotation = Quaternion.LookRotation(wantedLookAt - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, currentRotation, Time.deltaTime * damping);
		
	
		if (m_Camera) {
			// Scrolling up narrows the view: a 0.1 wheel step times 20 gives 2 degrees, and the
			// result is clamped to 10–60.
			m_fov -= Input.GetAxis("Mouse ScrollWheel") * fovSensitivity;
			m_fov = Mathf.Clamp(m_fov, minFov, maxFov);
		
			m_Camera.fieldOfView = Mathf.Lerp(m_Camera.fieldOfView, m_fov, fovDamping * Time.deltaTime);
		}
	}
}
