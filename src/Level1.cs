/*
 * Runs a fixed well-and-bucket sequence in which each SetN hides the previous arrow and hit object
 * and enables the next, so input calling them in turn drives Set0 through Set8. Timed coroutines
 * chain Set3 into Set4 and Set5 into Set6. Set8 plays a tub fill clip chosen by round, and
 * WaitTimeTub then advances round and restarts at Set0. After the third round it ends through Set9
 * and EndGame.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class Level1 : MonoBehaviour {
	public Transform groundBucket;
	public Transform HitObj1;
	public Transform HitObj2;
	public Transform HitObj3;
	public Transform HitObj4;
	public Transform HitObj5;
	public Transform HitObj6;
	public Transform well;
	public Transform Arrow1;
	public Transform Arrow2;
	public Transform Arrow3;
	public Transform Arrow4;
	
	public Transform wellbuck;
	
	/// <summary>
	/// Tracks which bucket trip is in progress, from 1 to 3. It selects the fill clip and wait in
	/// Set8, and whether WaitTimeTub loops back or ends.
	/// </summary>
	public int round = 1;
	
	public Sprite wellEmpty;
	public Sprite wellFull;
	public Sprite wellBucket;
	
	public Animator well_anim;
	public Animator tub_anim;
		
	public  void Set0 () {
		engine.Enable (HitObj1, true);
		engine.Visible (Arrow1, true );
	}
	
	public  void Set1 () {
		groundBucket.GetComponent<AudioSource>().Play ();
		engine.Visible (groundBucket, false);
		engine.Enable (HitObj1, false);
		engine.Enable (HitObj2, true);
		
		engine.Visible (Arrow1, false );
		engine.Visible (Arrow2, true );
	}
	
	public  void Set2 () {
		groundBucket.GetComponent<AudioSource>().Play ();
		engine.Visible (Arrow2, false );
		
		engine.changeSprite (well, wellBucket);		
		
		engine.Enable (HitObj2, false);
		
		engine.Visible (Arrow3, true );
		engine.Enable (HitObj3, true);
	}
	
	public  void Set3 () {
		groundBucket.GetComponent<AudioSource>().Play ();
		engine.Visible (Arrow3, false );		
		
		engine.Enable (HitObj3, false);
		
		// The animator is enabled here and disabled in Set6, so it runs only during the dropin and
		// pullup clips.
		well_anim.GetComponent<Animator>().enabled = true;
		engine.Animate (well_anim, "dropin" );
		
		// Set4 runs only when this wait ends, so HitObj4 stays disabled while dropin plays.
		StartCoroutine (WaitTime(1.042f));
	}
	
	public  void Set4 () {
		engine.Visible (Arrow3, true );
				
		
		
		engine.Enable (HitObj4, true);
	}
	
	public  void Set5 () {
		groundBucket.GetComponent<AudioSource>().Play ();
		
		engine.Visible (Arrow3, false );		
		
		engine.Enable (HitObj4, false);
		
		
		engine.Animate (well_anim, "pullup" );
		
		StartCoroutine (WaitTime2(1.042f));
	}
	
	public  void Set6 () {
		engine.Visible (Arrow2, true );
		
		engine.changeSprite (well, wellFull);

		well_anim.GetComponent<Animator>().enabled = false;
		
		engine.Enable (HitObj5, true);
	}
	
	
	public  void Set7 () {
		groundBucket.GetComponent<AudioSource>().Play ();
		
		engine.Enable (HitObj5, false);
		engine.Visible (Arrow2, false );	
		engine.Visible (Arrow4, true );	
		
		engine.Visible (wellbuck, true );	
		
		engine.changeSprite (well, wellEmpty);
		
		engine.Enable (HitObj6, true);
	}
	
	public  void Set8 () {
		engine.Enable (HitObj6, false);
		engine.Visible (Arrow4, false );
		
		engine.Visible (wellbuck, false );
		
		// A round value other than 1, 2 or 3 starts no clip and no coroutine, so the sequence
		// stops here.
		if(round == 1){
			// Only round 1 enables the tub animator; later rounds rely on it still being enabled.
			tub_anim.GetComponent<Animator>().enabled = true;
			engine.Animate (tub_anim, "fill1" );
			well.GetComponent<AudioSource>().Play ();
			
			// Each round waits a different time before WaitTimeTub stops the well sound: 2.75,
			// 3.125 or 3.375 seconds.
			StartCoroutine(WaitTimeTub(2.75f));
		}else if(round == 2){
			engine.Animate (tub_anim, "fill2" );
			well.GetComponent<AudioSource>().Play ();
			
			StartCoroutine(WaitTimeTub(3.125f));
		}else if(round == 3){
			engine.Animate (tub_anim, "fill3" );
			well.GetComponent<AudioSource>().Play ();
			
			StartCoroutine(WaitTimeTub(3.375f));
			
		}
	}
	
	public  void Set9 () {
		StartCoroutine(EndGame(3.0f));
	}
	
	public IEnumerator WaitTime (float time) {
		yield return new WaitForSeconds (time);
		Set4 ();
	}
	
	public IEnumerator WaitTime2 (float time) {
		yield return new WaitForSeconds (time);
		Set6 ();
	}
	
	public IEnumerator WaitTimeTub (float time) {
		yield return new WaitForSeconds (time);
		well.GetComponent<AudioSource>().Stop ();
		if(round == 1 ){
			round = 2;
		
			engine.Visible (groundBucket, true );
			Set0();
		}else if(round == 2){
			round = 3;
		
			engine.Visible (groundBucket, true );
			Set0();
		}else if(round == 3){
			
		
			// Round 3 leaves round unchanged and calls Set9 instead of Set0, so play ends after
			// three fills.
			engine.Visible (groundBucket, true );
			
			Set9();
		}
		
	}
	
	public IEnumerator EndGame (float time) {
		yield return new WaitForSeconds (time);
		
		// Looks up the end screen by name and reveals it through alpha only.
		GameObject Game = GameObject.Find ("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1;
		wellbuck.GetComponent<AudioSource>().Play ();
	}



}
