/*
 * Loads the scene named lname after a 0.3 second delay; the coroutine lets the caller return at
 * once.
 */
using UnityEngine;
using System.Collections;

public class SwitchScene : MonoBehaviour {
	public void LoadLevel(string lname)
	{
		StartCoroutine(WaitTime(0.3f,lname));
	}
	
	public IEnumerator WaitTime(float time,string lname){
		yield return new WaitForSeconds (time);
		
		//move after delay
		Application.LoadLevel(lname);
		
	}
}
