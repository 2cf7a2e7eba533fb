/*
 * Runs a two-phase drag game. First, six babies are dragged one at a time onto pigHit, indexed by
 * babyCount. Once all six are placed, the tub becomes draggable onto the bowl, and a hit there
 * shows the pig eating and starts EndGame.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class Level10 : MonoBehaviour {
	public Transform[] Arrows;
	public Transform ArrowP;
	public Transform[] baby;
	
	
	public Sprite[] babyTurn;
	
	public Transform pigHit;
	
	public Vector3[] babyPos;
	
	public Transform babyFeed;
	public Sprite[] bFeed;
	
	public int babyCount;
	
	
	public Transform Tub;
	public Sprite tubEmpty;
	
	public Transform Bowl;
	public Sprite bowlFull;
	
	public Transform bowlHit;
	
	public Transform ArrowT;
	public Transform ArrowB;
	
	public Vector3 tubPos;
	public Animator pig_ani;
	public Transform pig;
	public Transform pigIdle;
	
	
	/// <summary>
	/// Set1 runs before the start positions are recorded. The loop needs at least six entries in
	/// both baby and babyPos.
	/// </summary>
	public void Start () {
		Set1 ();
		
		for(int i=0;i<6;i++){
			babyPos[i] = baby[i].transform.position;
		}
		
		tubPos = Tub.transform.position;
	}
	
	public  void Set1 () {
		// babyCount is both the index of the current baby and the number already placed; when it
		// reaches 6, play moves to the tub phase.
		if(babyCount < 6){
			engine.Visible (Arrows[babyCount], true );
			
			engine.Drag (baby[babyCount], true);
		}else{
			Set2 ();
		}
		
		
		
	}
	
	public void babyDrag () {
		engine.swapArrow (Arrows[babyCount], ArrowP);
		engine.changeSprite(baby[babyCount], babyTurn[1]);
		baby[babyCount].GetComponent<Animator>().enabled = false;
		
	}
	
	public void babyDrop () {
		int Hit = engine.checkHit (baby[babyCount],pigHit);
		if(Hit == 1){
			engine.Drag (baby[babyCount],false);
			// A placed baby is moved far off screen rather than being hidden.
			baby[babyCount].transform.position = new Vector3(-999,-999,0);
			
			engine.Visible (babyFeed,true);
			engine.changeSprite (babyFeed, bFeed[babyCount]);
			
			engine.Visible (ArrowP,false);
			
			// The count is raised before Set1 so that Set1 offers the next baby. On a miss the
			// count is unchanged and the same baby is reset and stays draggable.
			babyCount++;
			ArrowP.GetComponent<AudioSource>().Play ();
			Set1 ();
		}else{
			engine.changeSprite(baby[babyCount], babyTurn[0]);
			baby[babyCount].transform.position = babyPos[babyCount];
			
			baby[babyCount].GetComponent<Animator>().enabled = true;
		}
		
		
	}
	
	public void Set2 () {
		engine.Visible (ArrowT,true);
		engine.Drag (Tub, true);
	}
	
	public void bowlDrag () {
		engine.swapArrow (ArrowT, ArrowB);
		
	}
	
	public void bowlDrop () {
		
		int Hit = engine.checkHit (Tub,bowlHit);
		
		if(Hit == 1){
			
			ArrowP.GetComponent<AudioSource>().Play ();
			
			engine.Visible (ArrowB,false);
			
			
			engine.Drag (Tub, false);
			
			// On a hit the tub is returned to its start position, hidden and given the empty
			// sprite. On a miss it only snaps back.
			Tub.transform.position = tubPos;
			
			engine.Visible (Tub,false);
			engine.changeSprite (Tub, tubEmpty );
			engine.changeSprite (Bowl, bowlFull );
			
			engine.Visible (pigIdle,false);
			engine.Visible (pig,true);
			
			engine.Animate (pig_ani,"eating");
			
			pig.GetComponent<AudioSource>().Play ();
			
			StartCoroutine(EndGame(3.0f));
		}else{
			Tub.transform.position = tubPos;
		}
	}
	
	
	public IEnumerator EndGame (float time) {
		yield return new WaitForSeconds (time);
		
		GameObject Game = GameObject.Find ("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1;
		baby[0].GetComponent<AudioSource>().Play ();
	}

}
