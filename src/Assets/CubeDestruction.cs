/*
 * Swaps the player's intact mesh for a fractured copy on death and restores it on respawn;
 * KillOnHit calls Destruct and Respawn.loadLevel later calls Construct.
 */
using UnityEngine;
public class CubeDestruction : MonoBehaviour
{
	public Transform fracturedCells;
	public Transform wholeCell;
	public void Destruct()
	{
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<SphereCollider>().enabled = false;
		wholeCell.gameObject.SetActive(false);
		Transform fractureClone = Instantiate(fracturedCells, transform.position, transform.rotation);
		fractureClone.gameObject.SetActive(true);
		// The debris clone is removed after ten seconds, whatever the respawn timing.
		Destroy(fractureClone.gameObject, 10);
	}
	public void Construct()
	{
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<SphereCollider>().enabled = true;
		wholeCell.gameObject.SetActive(true);
	}
}
