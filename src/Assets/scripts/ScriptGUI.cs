/*
 * Holds the static coin score shared with CoinPickUpScript and TotalCoinsText, spawns the
 * persistent music player if none is tagged, and loads levels.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
public class ScriptGUI : MonoBehaviour
{
	/// <summary>
	/// Being static, the score carries over between levels.
	/// </summary>
	[NonSerialized]
	public static int Score;
	public int rectX = Screen.width / 2;
	public int rectY = 10;
	public int rectWidth = 70;
	public int rectHeight = 24;
	public Transform musicManagerPrefab;
	static ScriptGUI()
	{
		//score is static integer variable
		Score = 0;
	}
	public virtual void Start()
	{
		if (!GameObject.FindGameObjectWithTag("MusicManager"))
		{
			Transform musicManager = Instantiate(musicManagerPrefab, transform.position, Quaternion.identity);
			musicManager.name = musicManagerPrefab.name;
			DontDestroyOnLoad(musicManager);
		}
	}
	public virtual void LoadNextLevel()
	{
		// Loads the scene whose build index follows the current one, e.g. index 2 goes to 3.
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	public virtual void LoadLevel(string level)
	{
		SceneManager.LoadScene(level);
	}
}
