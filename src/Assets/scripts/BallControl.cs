using System;
using UnityEngine;
[Serializable]
public class BallControl : MonoBehaviour
{
	public int rotationSpeed = 1000;
	public int jumpPower = 8;
	public AudioClip Hit01;
	public AudioClip Hit02;
	public AudioClip Hit03;
	public AudioClip toPlay;
	public Vector3 direction = Vector3.down;
	public float distance;
	public Rigidbody thisRigidbody;
	public virtual void Start()
	{
		// Half the collider height, so the ground ray reaches just past the bottom.
		distance = GetComponent<Collider>().bounds.extents.y;
		thisRigidbody = GetComponent<Rigidbody>();
	}
	public virtual void Update()
	{
		//variable for ball roation
		//rotate the ball
		float rot = Input.GetAxis("Horizontal") * rotationSpeed;
		// Scaling by frame time keeps the turning rate independent of frame rate.
		rot = rot * Time.deltaTime;
		//error in direction needed to be backwards
		thisRigidbody.AddRelativeTorque(Vector3.back * rot);
		//Jump
		if (Input.GetKeyDown("w") && isOnGround()) jump();
	}
	public virtual void jump()
	{
		// Sets the vertical speed rather than adding to it, so every jump starts at jumpPower.
		GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, jumpPower, GetComponent<Rigidbody>().velocity.z);
	}
	public virtual void OnCollisionEnter()
	{
		// Expects an AudioSource with a clip already assigned.
		GetComponent<AudioSource>().Play();
	}
	public virtual bool isOnGround()
	{
		//create an invisble ray that points toward the ground to determin if the player is on the ground before alowing the player to jump
		//the ray must be longer then the size of the collider
		return Physics.Raycast(transform.position, direction, distance + 0.1f);
	}
}
