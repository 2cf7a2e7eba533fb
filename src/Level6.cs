using UnityEngine;
using System.Collections;

public class Level6 : MonoBehaviour {
	public int tcount = 0;
	public int stack = 0;

	public Transform Arrow1;
	public Transform Arrow2;
	public Transform Arrow3;
	public Transform Arrow4;
	public Transform Arrow5;

	public Transform axe;
	public Vector3 axePos;
	public GameObject treeTop;
	public Transform treeMid;
	public Transform treeEnd;
	public Transform woodStack;

	public Sprite[] woods;

	public Animator wood_ani;
	public Transform wood_obj;

	public Transform fallTree;

	public Transform treeHit;
	public Transform treeStart;
	public GameObject Manager;

	public Transform woodHit;

	public Vector3 midPos;
	public Vector3 startPos;
	public Vector3 endPos;

	//ArrowsPlace where the player get notified to go to other Tree
	public Transform[] ArrowT;

	//Trees
	public Transform[] Trees;


	void Start () {
		// Positions are cached before placeTree so that missed drops and each new tree can return
		// pieces to their starting spots.
		axePos = axe.transform.position;
		midPos = treeMid.transform.position;
		startPos = treeTop.transform.position;
		endPos = treeEnd.transform.position;
		placeTree ();
	}

	public void placeTree(){
		engine.Visible(fallTree,true);	//show FallTree
		engine.Visible(Arrow1,true);	//ArrowDown
		engine.Visible(axe,true);		//axe
		engine.Drag(axe,true);			//drag on
		treeTop.transform.position = startPos; //initial position
	}

	public void axeDrag(){
		//as the Mouse isDown the ArrowAtaxe should be off and Arrow1 should be on
		//Swap the Arrow1 and Arrow2
		engine.swapArrow(Arrow1,Arrow2);
		Arrow1.GetComponent<AudioSource>().Play(); // Audio Clip
	}

	/// <summary>
	/// Once four trees are done, tcount stays at 4 and a drop does nothing, so the axe cannot start
	/// a fifth chop.
	/// </summary>
	public void axeDrop(){
		//Should check whether the game is in progress or level is in 4 trees, if so turn down the hit (look at line below)
		if (tcount != 4) {
			//check if It hits the required point
			int isHit = engine.checkHit (axe, treeHit);
			//if hit
			if (isHit == 1) {
				// trun down the hit 
				engine.Drag (axe, false);
				engine.Visible (fallTree, false);
				//show the woodcut and wait for the animation to be finished
				engine.Visible (wood_obj, true);
				//for safety
				axe.transform.position = axePos;
				//turn off the prop
				engine.Visible (axe, false);
				engine.Animate (wood_ani, "woodcut");
				//play the sound
				axe.GetComponent<AudioSource>().Play ();
				//Start the coroutine to wait the intialization 
				StartCoroutine (wood_anim (3.3f));    
				//Arrow 2---> down hit arrow (to show that this can be done)
				engine.Visible(Arrow2,false);
			} else
				axe.transform.position = axePos;
		}

	}


	public void Set1(){
		engine.Visible(wood_obj,false);

		//show trunc into 3 points
		engine.Visible(treeMid,true);
		engine.Visible(treeEnd,true);
		engine.Visible(treeStart,true);

		//move to the left
		iTween.MoveTo (treeTop, iTween.Hash ("x", treeTop.transform.position.x - 200, "speed", 120, "easetype", "linear"));
		//Fade out the tree start
		iTween.ValueTo (treeTop, iTween.Hash("from",1f,"to",0,"time",1.0f,"easetype", "linear","onupdate", "setAlpha", "onupdatetarget", Manager)); 

		//show arrow on the midPart -----> treeMid
		Set2 ();
	}

	public void Set2(){
		//turn on the drag on the Part
		engine.Drag (treeMid, true);
		//Up the ArrowUp to show which need to be dragged
		engine.Visible(Arrow3,true);
	}

	public void Set2a(){
		//As the treeMid is selected the ArrowUp need to be deactived---> Arrow5
		//so the arrow on Up need to deactived and Arrow on ArrowDown as the Part is selected
		engine.swapArrow(Arrow3,Arrow5);
		//same as above
		Arrow1.GetComponent<AudioSource>().Play();

	}

	public void Set3(){
		//as it is selected imagine it is dropped and check if it hits the required point
		int isHit = engine.checkHit (treeMid, woodHit);
		//if the Part dragged hits the exact point
		if (isHit == 1) { 
			//play the sound
			Arrow2.GetComponent<AudioSource>().Play();
			//as it is dropped at required point turn off the Drag on TreeMid
			engine.Drag(treeMid,false);
			//Deactive the ArrowUp,TreeMid 
			engine.Visible(Arrow5,false);
			engine.Visible(treeMid,false);

			//change sprite to choosen and show it
			engine.changeSprite(woodStack,woods[stack]);
			engine.Visible(woodStack,true);
			stack++;

			//for safety 
			treeMid.transform.position = midPos;

			//Initialize next part of the game
			Set4 ();
		} else
			treeMid.transform.position = midPos;
	}

	public void Set4(){
		//as the treeMid is over the treeEnd is selected  so the drag should be turned on
		engine.Drag (treeEnd, true);
		//show the arrow pointing the treeEnd
		engine.Visible(Arrow4,true);
	}

	public void Set4a(){
		//As the treeEnd is selected the ArrowUp/down need to be deactived---> Arrow5
		//so the arrow on Up need to deactived and Arrow on ArrowDown as the Part is selected
		engine.swapArrow(Arrow4,Arrow5);
		//same as above
		Arrow1.GetComponent<AudioSource>().Play();
	}


	public void Set5(){
		//as it is selected imagine it is dropped and check if it hits the required point
		int isHit = engine.checkHit (treeEnd, woodHit);
		//if the Part dragged hits the exact point
		if (isHit == 1) { 
			//thrn down the not required arrow
			engine.Visible(Arrow5,false);
			//play the sound
			Arrow2.GetComponent<AudioSource>().Play();
			//as it is dropped at required point turn off the Drag on TreeEnd
			engine.Drag(treeEnd,false);
			//Deactive the TreeEnd 
			engine.Visible(treeEnd,false);
			//change sprite to choosen and show it
			engine.changeSprite(woodStack,woods[stack]);
			engine.Visible(woodStack,true);
			stack++;
			//for safety 
			treeEnd.transform.position = endPos;
			//increase the tree count
			tcount++;
			//initialize the next part of game
			Set6 ();
		} else
			treeEnd.transform.position = endPos;
	}

	public void Set6(){
		//until four trees inidalize new one after the previos game has been accomplished
		if (tcount < 4) {
			//Let user to know that he can go to othe three other trees
			engine.Visible (ArrowT [tcount], true);
			//Enable that tree to be touched and dragged
			engine.Enable(Trees[tcount],true);
		}
		//else finish the game with some animation 
		else
			StartCoroutine(EndGame(3f));
	}
	public void Set7(){
		// After the fourth tree this does nothing, so no further tree can be placed.
		if (tcount < 4) {
			Arrow1.GetComponent<AudioSource>().Play();
			//turn off the tree
			engine.Enable(Trees[tcount],false);
			engine.Visible(Trees[tcount],false);
			//turn off the ArrowT
			engine.Visible(ArrowT [tcount],false);
			//placet the game
			placeTree();
		} 
	}

	public IEnumerator EndGame(float time){
		yield return new WaitForSeconds (time);
		// Find returns only an active object named explode. It must exist with a CanvasGroup, and
		// an alpha of 1 shows it.
		GameObject Game = GameObject.Find ("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1;
		woodHit.GetComponent<AudioSource>().Play();

	}

	public IEnumerator wood_anim(float time){
		yield return new WaitForSeconds (time);
		Set1 ();
	}

	public void setAlpha(float alp) {
		treeStart.GetComponent<CanvasGroup>().alpha = alp;
	}

}
