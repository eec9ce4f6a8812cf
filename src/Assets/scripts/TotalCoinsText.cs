/*
 * Rewrites the attached Text every frame with the shared score, e.g. "Score: 3".
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityEngine.UI;
public class TotalCoinsText : MonoBehaviour
{
	public virtual void Update()
	{
		GetComponent<Text>().text = RuntimeServices.op_Addition("Score: ", ScriptGUI.Score);
	}
}
