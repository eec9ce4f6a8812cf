using UnityEngine;
public class DieOnHit : MonoBehaviour
{
	public void OnTriggerEnter()
	{
		Enemy monster = (Enemy)transform.GetComponentInParent(typeof(Enemy));
		monster.Die();
	}
}
