/*
 * Handles an enemy being hit by the player: Die bounces the player upward, plays death animations
 * and particles, and removes the enemy's colliders so it is not hit again.
 */
using UnityEngine;
public class Enemy : MonoBehaviour
{
	public Rigidbody player;
	public float bounceAmount = 8f;
	public Transform particles;
	public Animator enemyAnimator;
	private Animator enemyCenterAnimator;
	public GameObject colliders;
	public void Awake()
	{
		enemyCenterAnimator = GetComponent<Animator>();
	}
	public void Die()
	{
		// Only vertical speed is replaced; horizontal momentum is kept.
		player.velocity = new Vector3(player.velocity.x, bounceAmount, player.velocity.z);
		Transform particlesClone = Instantiate(particles, enemyAnimator.transform.position, enemyAnimator.transform.rotation);
		enemyAnimator.SetTrigger("Die");
		enemyCenterAnimator.SetTrigger("Stop");
		Destroy(colliders);
		Destroy(particlesClone.gameObject, 3);
		Destroy(gameObject, 10);
	}
}
