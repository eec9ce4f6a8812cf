/*
 * Each frame places the camera at a fixed offset from the target, by default 7 units toward
 * negative x and 2 up, and faces it.
 */
using UnityEngine;
public class ThirdPersonCameraControl : MonoBehaviour
{
	public Transform target;
	public int offsetx = -7;
	public int offsety = 2;
	public int offsetz;
	public virtual void Update()
	{
		transform.position = new Vector3(target.position.x + offsetx, target.position.y + offsety, target.position.z + offsetz);
		transform.LookAt(target);
	}
}
