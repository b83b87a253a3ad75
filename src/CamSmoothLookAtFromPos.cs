/*
 * Turns smoothly toward the target, then places itself relative to pos, positionY units up and
 * positionZ units along its new forward.
 */
using UnityEngine;
using System;

[Serializable]
public class CamSmoothLookAtFromPos : MonoBehaviour {
	public Transform pos;
	public Transform target;
	public float damping = 6.0f;
	public float positionZ = -10.0f;
	public float positionY = 2.0f;
	
	virtual public void LateUpdate () {
		if (!target)
			return;
		
		Vector3 wantedLookAt;
		
		if (target.rigidbody) {
			wantedLookAt = target.rigidbody.worldCenterOfMass;
		} else {
			wantedLookAt = target.position;
		}
		
		Quaternion currentRotation = Quaternion.LookRotation(wantedLookAt - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, currentRotation, Time.deltaTime * damping);
		
		// Uses the rotation just set, so the default -10 keeps the camera 10 units behind pos
		// along the line it is looking.
		if(pos)
			transform.position = pos.transform.position + UnityEngine.Vector3.up * positionY + transform.forward * positionZ;
	}
	
	public virtual void Start (){
		if (rigidbody) {
			rigidbody.freezeRotation = true;
		}
	}
}
