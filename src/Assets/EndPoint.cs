/*
 * Loads the next level through ScriptGUI when a Player-tagged collider enters.
 */
using UnityEngine;
public class EndPoint : MonoBehaviour
{
	public void OnTriggerEnter(Collider colliderInfo)
	{
		Debug.Log("dasffdsa");
		if (colliderInfo.tag == "Player")
		{
			Debug.Log("PlayerEntered");
			loader.LoadNextLevel();
		}
	}
	public ScriptGUI loader;
}
