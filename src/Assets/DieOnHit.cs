/*
 * Kills the parent Enemy when anything enters this trigger.
 */
using UnityEngine;
public class DieOnHit : MonoBehaviour
{
	public void OnTriggerEnter()
	{
		Enemy monster = GetComponentInParent<Enemy>();
		monster.Die();
	}
}
