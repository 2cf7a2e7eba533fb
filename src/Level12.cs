/*
 * Sorts two fruit kinds into two baskets: jacks are tested against Hit2 and mangoes against Hit1,
 * and misses snap back to their recorded start. Each hit hides the fruit, raises that fruit's
 * counter and updates that basket's sprite.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class Level12 : MonoBehaviour {
	public Transform[] Jack;
	public Transform[] Mango;
	
	public Vector3[] jackPos;
	public Vector3[] mangoPos;
	
	public Transform Basket1;
	public Transform Basket2;
	
	public Transform Hit1;
	public Transform Hit2;
	
	
	public Sprite[] mangos;
	public Sprite[] jacks;
	
	public int mcount;
	public int jcount;
	
	public void Start () {
		for(int i=0;i<4;i++){
			jackPos[i] = Jack[i].transform.position;
		}
		
		for(int i=0;i<8;i++){
			mangoPos[i] =Mango[i].transform.position;
		}
	}
	
	public void addJack (int jno) {
		int Hit = engine.checkHit(Jack[jno],Hit2);
		
		if(Hit == 1){
			engine.Visible (Jack[jno], false);
			Jack[jno].transform.position = new Vector3(-999,-999,0);
			// The counter is raised before the sprite is picked, so the first jack shows jacks[1],
			// and four jacks need at least five sprites.
			jcount++;
			engine.changeSprite(Basket2, jacks[jcount]);
			Basket2.GetComponent<AudioSource>().Play ();
			
			checkGame ();
		}else{
			Jack[jno].transform.position = jackPos[jno];
		}
	}
	
	public void addMango (int mno) {
		int Hit = engine.checkHit(Mango[mno], Hit1);
		
		if(Hit == 1){
			engine.Visible (Mango[mno], false);
			Mango[mno].transform.position = new Vector3(-999,-999,0);
			mcount++;
			engine.changeSprite(Basket1, mangos[mcount]);
			Basket2.GetComponent<AudioSource>().Play ();
			
			checkGame ();
		}else{
			Mango[mno].transform.position = mangoPos[mno];
		}
	}
	
	public void Drag () {
		Basket1.GetComponent<AudioSource>().Play ();
	}
	
	
	public void checkGame () {
		// checkGame runs after every hit, so EndGame starts on whichever hit completes both
		// counts.
		if(mcount == 8 && jcount == 4){
			StartCoroutine(EndGame(3.0f));
		}
	}
	
	public IEnumerator EndGame (float time) {
		yield return new WaitForSeconds (time);
		
		GameObject Game = GameObject.Find ("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1;
		Jack[0].GetComponent<AudioSource>().Play ();
	}

}
