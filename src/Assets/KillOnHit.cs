/*
 * Starts the player's respawn sequence and shattered-cube effect on entry.
 */
using UnityEngine;
public class KillOnHit : MonoBehaviour
{
	public GameObject player;
	public void OnTriggerEnter()
	{
		player.GetComponent<Respawn>().restartLevel();
		player.GetComponent<CubeDestruction>().Destruct();
	}
}
