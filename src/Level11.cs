/*
 * Counts eggs dragged into the basket. addEgg tests the given egg against eggHit, hides a hit egg
 * and shows the basket sprite for the count so far, or snaps a missed egg back to its recorded
 * start. Ten hits start EndGame.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class Level11 : MonoBehaviour {
	public Transform[] Eggs;
	public Transform Basket;
	public Sprite[] eggSprite;
	
	public Transform eggHit;
	
	public Vector3[] eggPos;
	
	public int ecount;
	
	public void Start () {
		for(int i=0;i<10;i++){
			eggPos[i] = Eggs[i].transform.position;
		}
	}
	
	public void addEgg (int eno) {
		int Hit = engine.checkHit (Eggs[eno], eggHit);
		if(Hit == 1){
			engine.Visible (Eggs[eno],false);
			Eggs[eno].transform.position = new Vector3(-999, -999,0);
			// The sprite is picked before ecount is raised, so the first egg shows eggSprite[0].
			engine.changeSprite (Basket, eggSprite[ecount]);
			ecount++;
			Basket.GetComponent<AudioSource>().Play ();
			
			checkGame ();
		}else{
			Eggs[eno].transform.position = eggPos[eno];
		}
	}
	
	public void Drag () {
		eggHit.GetComponent<AudioSource>().Play ();
	}
	
	public void checkGame () {
		if(ecount == 10 ){
			StartCoroutine(EndGame(3.0f));
		}
	}
	
	public IEnumerator EndGame (float time) {
		yield return new WaitForSeconds (time);
		
		GameObject Game = GameObject.Find ("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1;
		Eggs[0].GetComponent<AudioSource>().Play ();
	}
}
