using UnityEngine;
using System;

[Serializable]
public class CamSmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	

	virtual public void LateUpdate () {
		// Without a target the camera just stays where it was.
		if (!target)
			return;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		//stoping the camera from jerking around like a nervous squirrel
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Only the yaw is used, so the camera stays level when the car pitches or rolls.
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		//setting this car as the center of the universe
		transform.position = target.position;
		//setting the camera behind the car and circling it at different speeds, depending on the smoothing
		transform.position -= currentRotation * UnityEngine.Vector3.forward * distance;
		
		
		//getting the camera up at a different speed (to make it smooth)
		var newPosition = transform.position;
		// The height is replaced after the orbit offset, so the vertical lag stays separate from
		// the turning lag.
		newPosition.y = currentHeight;
		transform.position = newPosition;
		
		//looking straight at the car
		//the first option is looking at the 'center of the car' while the 'else' is providing a more free feeling
		if (target.rigidbody) {
			transform.LookAt(target.rigidbody.worldCenterOfMass);
		} else {
			// With height 5 the camera aims 2.5 units above the pivot.
			transform.LookAt(target.position + UnityEngine.Vector3.up * height * 0.50f);
		}
	}
	
}
