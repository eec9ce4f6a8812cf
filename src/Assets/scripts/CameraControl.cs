using UnityEngine;
public class CameraControl : MonoBehaviour
{
	public Transform target;
	public int distance = -10;
	public float lift = 1.5f;
	public virtual void LateUpdate()
	{
		//lift is the height of the camera
		transform.position = target.position + new Vector3(0, lift, distance);
		transform.LookAt(target);
	}
}
