using UnityEngine;
public class KillOnHit : MonoBehaviour
{
	public GameObject player;
	public void OnTriggerEnter()
	{
		player.GetComponent<Respawn>().restartLevel();
		Enemy monster = GetComponentInParent<Enemy>();
		player.GetComponent<CubeDestruction>().Destruct();
	}
}
