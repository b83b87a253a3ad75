using UnityEngine;
using System;

[Serializable]
public class CamFixTo : MonoBehaviour {
	public Transform Pos;
	public float smoothTime = 0.1F;
	
	//we work with 2 variables. The wheelRotation that is read from
	//the unclean accelerometer data
	public float wheelRotation;
	//and the wheelRotationSmooth that we save the smoothed data in and than use in the LateUpdate()
	public float wheelRotationSmooth;
	public float wheelVelocity;
	
	/// <summary>
	/// Runs after Update, so the head anchor Pos has already moved for this frame. Pos must be set,
	/// because it is read every frame.
	/// </summary>
	virtual public void LateUpdate () {
		//that's our test setup to grab the x axis of the accelerometer and use it as a steering wheel.
		wheelRotation = UnityEngine.Input.acceleration.x * 0.2f;
		
		
		
		//still smoothing the accelerometer data a bit. This wat more practibel than messing with a AnimatioCurve
		wheelRotationSmooth = UnityEngine.Mathf.SmoothDamp(wheelRotationSmooth, wheelRotation, ref wheelVelocity, smoothTime);
		
		//getting the cameras position and rotation as closest to the headposition in the car as possible
		transform.position = Pos.transform.position;
		// The pose is copied fresh every frame, so the tilt offset below never builds up across
		// frames.
		transform.rotation = Pos.transform.rotation;
		
		//rotating the camera like a learner in his driving lesson along the smoothed accelerometer value.
		var newRotation = transform.rotation;
		newRotation.y = transform.rotation.y + wheelRotationSmooth;
		transform.rotation = newRotation;
	}
}
