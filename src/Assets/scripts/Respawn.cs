/*
 * Restarts the player at the last checkpoint after falling below y = -8 or when restartLevel is
 * called: control freezes, a sound plays, then the cube is rebuilt and moved.
 */
using System.Collections;
using UnityEngine;
public class Respawn : MonoBehaviour
{
	public AudioClip toPlay;
	public bool playGameOver = true;
	public void Update()
	{
		if (transform.position.y <= -8)
		{
			if (playGameOver)
			{
				restartLevel();
			}
		}
	}
	public virtual void restartLevel()
	{
		// Cleared first so Update does not start another restart while the ball keeps falling.
		playGameOver = false;
		playSound();
		StartCoroutine_Auto(loadLevel());
	}
	public virtual void playSound()
	{
		GetComponent<AudioSource>().pitch = 1;
		GetComponent<AudioSource>().clip = toPlay;
		GetComponent<AudioSource>().Play();
	}
	public virtual IEnumerator loadLevel()
	{
		BallControl02.canControl = false;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		// Waiting for the clip's length keeps the player in place until the sound ends.
		yield return new WaitForSeconds(toPlay.length);
		GetComponent<CubeDestruction>().Construct();
		transform.position = Checkpoint.currentCheckPoint;
		playGameOver = true;
		BallControl02.canControl = true;
	}
}
