using UnityEngine;
public class CoinPickUpScript : MonoBehaviour
{
	public Transform particleEffect;
	//this is the amount added to our score
	public int coinValue = 1;
	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Player")
		{
			//add to our total coins
			ScriptGUI.Score += coinValue;
			//Clone our particle effect
			Transform particleClone = Instantiate(particleEffect, gameObject.transform.position, gameObject.transform.rotation);
			//destroy the particle effect shortly after the ball collides with the coin
			Destroy(particleClone.gameObject, 2);
			//de;ete the coin from our level
			Destroy(gameObject);
		}
	}
}
