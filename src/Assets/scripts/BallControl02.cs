using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class BallControl02 : MonoBehaviour
{
	[NonSerialized]
	public static object canControl;
	public float rotationSpeed = 300;
	public int jumpPower = 10;
	public float distance;
	public Vector3 direction;
	public AudioClip Hit01;
	public AudioClip Hit02;
	public AudioClip Hit03;
	public AudioClip toPlay;
	public virtual void Start()
	{
		distance = GetComponent<Collider>().bounds.extents.y;
		//create an invisble ray that points toward the ground to determin if the player is on the ground before alowing the player to jump
		//the ray must be longer then the size of the collider
		direction = Vector3.down;
		// The spawn position becomes the first respawn point each time this starts.
		Checkpoint.currentCheckPoint = transform.position;
		canControl = true;
	}
	public virtual void Update()
	{
		if (RuntimeServices.ToBool(canControl))
		{
			//rotate the ball
			float rot = Input.GetAxis("Horizontal") * rotationSpeed;
			rot = rot * Time.deltaTime;
			//error in direction needed to be backwards
			GetComponent<Rigidbody>().AddRelativeTorque(Vector3.back * rot);
			//Jump
			if (Input.GetKeyDown("w") && isOnGround())
			{
				// Adds to the current vertical speed, so jumping while already rising goes higher.
				GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, GetComponent<Rigidbody>().velocity.y + jumpPower, GetComponent<Rigidbody>().velocity.z);
			}
			
			// Releasing w early caps upward speed at 6, giving shorter hops.
			if (Input.GetKeyUp("w"))
			{
				if (GetComponent<Rigidbody>().velocity.y > 6)
				{
					GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, 6, GetComponent<Rigidbody>().velocity.z);
				}
			}
		}
	}
	public virtual bool isOnGround()
	{
		return Physics.Raycast(transform.position, direction, distance + 0.1f);
	}
	public virtual void OnCollisionEnter()
	{
		// Range with ints excludes 4, so values are 0 to 3. On 3, toPlay keeps the previous clip.
		int option = UnityEngine.Random.Range(0, 4);
		switch (option)
		{
			case 0:
			{
				toPlay = Hit01;
				break;
			}
			case 1:
			{
				toPlay = Hit02;
				break;
			}
			case 2:
			{
				toPlay = Hit03;
				break;
			}
		}
		// A random pitch between 0.7 and 1.3 varies repeated hits.
		GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.7f, 1.3f);
		GetComponent<AudioSource>().clip = toPlay;
		GetComponent<AudioSource>().Play();
	}
}
