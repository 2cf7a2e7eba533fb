/*
 * Keeps the music object alive across scene loads and, each frame, destroys every "Music"-tagged
 * object after the first one found, so only one survives.
 */
using UnityEngine;

public class bgMusic : MonoBehaviour
{
	public void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	public void Update ()
	{
		GameObject[] bgmusic = GameObject.FindGameObjectsWithTag("Music");
		
		if(bgmusic.Length > 1)
		{
			for(int i=1;i<bgmusic.Length;i++)
			{
				Destroy(bgmusic[i]);                    
			}
		}else
		{
			return;
		}
	}
}
