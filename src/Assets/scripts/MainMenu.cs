/*
 * Menu actions for quitting, loading a scene by name and setting music volume, plus creating one
 * persistent music player if none exists yet.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenu : MonoBehaviour
{
	public Transform musicManagerPrefab;
	[NonSerialized]
	public static Transform musicManager;
	public virtual void Start()
	{
		// The tag check stops a second music manager appearing when the menu scene loads again.
		if (!GameObject.FindGameObjectWithTag("MusicManager"))
		{
			musicManager = Instantiate(musicManagerPrefab, transform.position, Quaternion.identity);
			musicManager.name = musicManagerPrefab.name;
			DontDestroyOnLoad(musicManager);
		}
	}
	public virtual void QuitGame()
	{
		Application.Quit();
	}
	public virtual void StartGame(string level)
	{
		SceneManager.LoadScene(level);
	}
	public virtual void setMusicVolume(float volume)
	{
		musicManager.GetComponent<AudioSource>().volume = volume;
	}
}
