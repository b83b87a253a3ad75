/*
 * Manages a cycle of fixed cameras, hides the mirror cameras and a CamFreeView script on
 * DriverFront at startup, and remembers DriverFront's starting angles. Next steps through the
 * fixed cameras, while Update keeps the current one's enabled flag matching showFixedCams.
 */
using UnityEngine;
using System;

[Serializable]
public class CarCameras : MonoBehaviour {
	
	public bool showFixedCams = false;
	public int startupFixedCam = 0;
	public Camera[] FixedCameras;
	
	
	public Camera MirrorLeft;
	public Camera MirrorRight;
	public Camera MirrorRear;

	public Transform CameraLookAtPoint;

	public Transform DriverFront;

	public float viewDistance = 10.0f;
	public float viewHeight = 3.5f;
	public float viewDamping = 3.0f;

	public float viewMinDistance = 3.8f;
	public float viewMinHeight = 0.0f;

	/// <summary>
	/// Index into FixedCameras, or -1 when no fixed camera is selected.
	/// </summary>
	private int m_currentFixedCam;
	
	private Vector3 m_DriverViewAngles;
	
	/// <summary>
	/// Returns DriverFront's local Euler angles as captured in Start, or a zero vector if
	/// DriverFront was unset.
	/// </summary>
	public virtual Vector3 getDriverViewAngles () {
		return m_DriverViewAngles;
	}
	
	public virtual void Start () {
		m_currentFixedCam = startupFixedCam;
		
		
		// A startup index past the end, including any index when the array is empty, means no
		// fixed camera.
		if (m_currentFixedCam >= FixedCameras.Length) {
			m_currentFixedCam = -1;
		}
		
		
		
		for (int i=0; i<FixedCameras.Length; i++) {
			FixedCameras[i].enabled = false;
		}
		
		if (MirrorLeft) {
			MirrorLeft.enabled = false;
		}
		if (MirrorRight) {
			MirrorRight.enabled = false;
		}
		if (MirrorRear) {
			MirrorRear.enabled = false;
		}
				
		if (DriverFront) {
			var script = (CamFreeView) DriverFront.GetComponent(typeof(CamFreeView));
			
			if (script) {
				script.enabled = false;
			}
			
			m_DriverViewAngles = DriverFront.localEulerAngles;
		}
	}
	
	/// <summary>
	/// With three cameras the index goes 0, 1, 2, then -1 with all of them off, then back to 0.
	/// </summary>
	public virtual void Next () {
		if (FixedCameras.Length==0) {
			return;
		}
		
		if (m_currentFixedCam>=0) {
			FixedCameras[m_currentFixedCam++].enabled = false;
			
			if (m_currentFixedCam < FixedCameras.Length) {
				// The next camera only turns on when showFixedCams is set, though the index
				// advances either way.
				FixedCameras[m_currentFixedCam].enabled = showFixedCams;
			} else {
				m_currentFixedCam = -1;
			}
		} else {
			m_currentFixedCam = 0;
			FixedCameras[m_currentFixedCam].enabled = showFixedCams;
		}
	}

	/// <summary>
	/// Changing showFixedCams at runtime takes effect here within a frame, for the current camera
	/// only.
	/// </summary>
	virtual public void Update () {
		if (m_currentFixedCam >= 0) {
			if (showFixedCams && !FixedCameras[m_currentFixedCam].enabled) {
				FixedCameras[m_currentFixedCam].enabled = true;
			}

			if (!showFixedCams && FixedCameras[m_currentFixedCam].enabled) {
				FixedCameras[m_currentFixedCam].enabled = false;
			}
		}
	}
}
