/*
 * Backs the audio and navigation buttons. muteALL toggles the global AudioListener volume between
 * 0 and 0.8 and sets the image: SpSwap[0] for muted, SpSwap[1] for sound on. Update reapplies that
 * choice every frame, so the image follows volume changes made elsewhere. The navigation methods
 * load by build index after 0.1 seconds: index 1, index 0, or the current scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MuteSound : MonoBehaviour {

	public Sprite[] SpSwap;

	public void muteALL(){
		
		if(AudioListener.volume!=0)
		{
			AudioListener.volume =0;
			GetComponent<Image>().sprite = SpSwap[0];
		}
		else
		{
			AudioListener.volume =0.8f;
			GetComponent<Image>().sprite = SpSwap[1];
		}
	}
	public void Update(){
		if(AudioListener.volume !=0)
		{
			GetComponent<Image>().sprite = SpSwap[1];
		}
		else
		{
			GetComponent<Image>().sprite = SpSwap[0];
		}
	}
	public void MuteBG(){
		GameObject[] bgmusic = GameObject.FindGameObjectsWithTag("Music");
		// Stops only the first object tagged "Music", and at least one such object must exist.
		bgmusic[0].GetComponent<AudioSource>().Stop();
	}
	public void backToLevels(){
		StartCoroutine(EndGame(0.1f));
	}
	public IEnumerator EndGame(float time){
		yield return new WaitForSeconds (time);
		Application.LoadLevel(1);
		
	}
	public void backToMain(){
		StartCoroutine(EndGame2(0.1f));
	}
	public IEnumerator EndGame2(float time){
		yield return new WaitForSeconds (time);
		Application.LoadLevel(0);
		
	}
	public void reStart(){
		StartCoroutine(EndGame3(0.1f));
	}
	public IEnumerator EndGame3(float time){
		yield return new WaitForSeconds (time);
		Application.LoadLevel(Application.loadedLevel);
		
	}
}
