/*
 * Moves two track pieces in turn so the road keeps extending along -x. Each time something enters
 * the trigger, the piece named by pieceForward shifts 277.3958 units and pieceForward flips. The
 * trigger itself then moves half that distance.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveTrack : MonoBehaviour
{
	public GameObject piece1;

	public GameObject piece2;

	public int pieceForward = 2;

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (pieceForward == 2)
		{
			Vector3 piecePosition = piece1.transform.position;
			piecePosition.x -= 277.3958f;
			piece1.transform.position = piecePosition;
			pieceForward = 1;
		}
		else
		{
			Vector3 piecePosition = piece2.transform.position;
			piecePosition.x -= 277.3958f;
			piece2.transform.position = piecePosition;
			pieceForward = 2;
		}
		Vector3 triggerPosition = transform.position;
		triggerPosition.x -= 138.6979f;
		transform.position = triggerPosition;
	}
}
