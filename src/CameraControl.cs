using UnityEngine;
using System;

/// <summary>
/// The main camera's views, in the order that Next steps through them: chase, driver, TV and
/// from-position. Exactly one view script is enabled, and each follows Target.
/// </summary>
[Serializable]
public class CameraControl : MonoBehaviour {
	public Transform Target;  // The driven truck, set by CarInput.
	public Transform Target2; // Look-at point of the previously driven truck.

	private MonoBehaviour[] m_Views;
	private int m_View;

	public virtual void Start () {
		m_Views = new MonoBehaviour[] { GetComponent<CamSmoothFollow>(), GetComponent<CamFixTo>(), GetComponent<CamSmoothLookAt>(), GetComponent<CamSmoothLookAtFromPos>() };
		ShowView(0);
	}

	public virtual void Next () {
		ShowView((m_View + 1) % m_Views.Length);
	}

	virtual public void Update () {
		// Target can change at any time, so the views are pointed at it every frame.
		GetComponent<CamSmoothFollow>().target = Target;
		GetComponent<CamSmoothLookAt>().target = Target;
		GetComponent<CamSmoothLookAtFromPos>().target = Target;
		GetComponent<CamSmoothLookAtFromPos>().pos = Target;
		if (Target)
			GetComponent<CamFixTo>().Pos = ((CarCameras) Target.GetComponent(typeof(CarCameras))).DriverFront;
	}

	private void ShowView (int view) {
		m_View = view;
		for (int i = 0; i < m_Views.Length; i++)
			m_Views[i].enabled = i == view;
	}
}
