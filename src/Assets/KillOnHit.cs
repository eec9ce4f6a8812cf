using UnityEngine;
public class KillOnHit : MonoBehaviour
{
	public GameObject player;
	public void OnTriggerEnter()
	{
		player.GetComponent<Respawn>().restartLevel();
		Enemy monster = (Enemy)transform.GetComponentInParent(typeof(Enemy));
		player.GetComponent<CubeDestruction>().Destruct();
	}
}
