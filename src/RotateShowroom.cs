/*
 * Orbits this object around target at degrees per second. In tuning mode it spins 50 times faster
 * until its y angle falls strictly between 85 and 95, then stops there. Tuning toggles the mode,
 * and ExitTuning leaves it.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateShowroom : MonoBehaviour
{
	public int degrees = 10;

	public Transform target;

	private bool tuning;

	private bool onPos;

	public virtual void Update()
	{
		if (!tuning)
		{
			transform.RotateAround(target.position, Vector3.up, degrees * Time.deltaTime);
		}
		else
		{
			if (!onPos)
			{
				transform.RotateAround(target.position, Vector3.up, (degrees * Time.deltaTime) * 50);
			}
			if (transform.eulerAngles.y <= 85.0f)
			{
				return;
			}
			if (transform.eulerAngles.y >= 95.0f)
			{
				return;
			}
			onPos = true;
		}
	}

	public virtual void Tuning()
	{
		if (tuning)
		{
			onPos = false;
		}
		tuning = !tuning;
	}

	public virtual void ExitTuning()
	{
		onPos = false;
		tuning = false;
	}
}
