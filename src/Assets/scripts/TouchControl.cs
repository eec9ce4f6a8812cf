/*
 * Touch steering for the ball: the first touch's screen half sets the torque direction, and an
 * upward swipe, checked once a touch ends, sets vertical speed to jumpPower.
 */
using UnityEngine;
using Boo.Lang.Runtime;
public class TouchControl : MonoBehaviour
{
	public float rotation;
	public Vector2 startPos;
	public Vector2 direction2;
	public bool directionChoosen;
	public int jumpPower = 10;
	public float rotationSpeed = 300;
	public virtual void Start()
	{
		//touch controls
	}
	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			// A touch exactly on the centre line keeps the previous rotation; e.g. on a 1080-wide
			// screen, x = 700 gives +rotationSpeed.
			if (Input.GetTouch(0).position.x > Screen.width / 2) rotation = 1 * rotationSpeed; else if (Input.GetTouch(0).position.x < Screen.width / 2) rotation = -1 * rotationSpeed;
			GetComponent<Rigidbody>().AddRelativeTorque(Vector3.back * rotation * Time.deltaTime);
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch t = Input.GetTouch(i);
				TouchPhase tPhase = t.phase;
				switch (tPhase)
				{
					case TouchPhase.Began:
					{
						// A new touch resets the swipe so an earlier gesture cannot trigger a
						// jump.
						startPos = t.position;
						direction2 = Vector2.zero;
						directionChoosen = false;
						break;
					}
					case TouchPhase.Moved:
					{
						// The swipe is measured from where the touch began, so only net
						// displacement counts.
						direction2 = t.position - startPos;
						Debug.Log(RuntimeServices.op_Addition("TouchPosition: ", t.position));
						Debug.Log(RuntimeServices.op_Addition("StartPosition: ", startPos));
						Debug.Log(RuntimeServices.op_Addition("Direction: ", direction2));
						break;
					}
					case TouchPhase.Ended:
					{
						directionChoosen = true;
						break;
					}
				}
				// While no swipe has finished, upward speed above 6 is clamped to 6.
				if (directionChoosen)
				{
					if (direction2.y > 0)
					{
						GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, jumpPower, GetComponent<Rigidbody>().velocity.z);
					}
				}
				else if (GetComponent<Rigidbody>().velocity.y > 6)
				{
					GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, 6, GetComponent<Rigidbody>().velocity.z);
				}
			}
		}
	}
}
