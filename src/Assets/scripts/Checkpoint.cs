/*
 * Keeps the furthest-right checkpoint touched as the respawn point; touching an earlier checkpoint
 * never moves it back.
 */
using System;
using UnityEngine;
public class Checkpoint : MonoBehaviour
{
	[NonSerialized]
	public static Vector3 currentCheckPoint;
	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Player") if (transform.position.x > currentCheckPoint.x) currentCheckPoint = transform.position;
	}
}
