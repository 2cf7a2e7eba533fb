/*
 * Runs a truck-unloading sequence. Start records each bag's home position and drives the truck to
 * TPos with iTween, and on arrival Manager receives Set1, which shows six bags and arms the first
 * one. Each drop handler, Set2 to Set7, tests bag k against bagHit. On a hit it removes the bag,
 * shows loads[k] and arms bag k+1; on a miss it snaps the bag back to bagPos[k]. The SetNa methods
 * swap Arrow1 to Arrow2. After the sixth bag, Btn1 leads to Set8, which drives the truck away, and
 * EndGames then shows "explode" after three seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class Level3 : MonoBehaviour
{
	public GameObject truck;
	public Transform truck_Obj;
	public Animator truck_ani;
	public Sprite truckEmpty;
	public GameObject TPos;
	
	public GameObject Manager;

	public Transform[] bags;
	public Transform bagHit;
	/// <summary>
	/// Home position of each bag, filled in by Start and used to return a missed drop; the
	/// serialized array must already hold six elements.
	/// </summary>
	public Vector3[] bagPos;

	public Transform Arrow1;
	public Transform Arrow2;
	public Transform load;
	public Sprite[] loads;

	public Transform Arrow3;
	public Transform Btn1;
	
	public virtual void Start()
	{
		for(int x=0; x<6; x++)
		{
			// Vector3 is a struct, so this stores a copy of the starting position that later drags
			// don't change.
			bagPos[x] = bags[x].transform.position;
		}
		// iTween sends "Set1" to Manager when the truck reaches TPos's x, so Manager must carry
		// this component or one with a Set1 method.
		iTween.MoveTo(truck,iTween.Hash("x",TPos.transform.position.x, "onComplete","Set1", "onCompleteTarget", Manager, "speed", 120, "easetype", "linear"));
		Arrow1.GetComponent<AudioSource>().Play();
		engine.Animate(truck_ani,"trun");
	}
	
	public virtual void Set1()
	{
		Arrow1.GetComponent<AudioSource>().Stop();
		engine.Visible(Arrow1,true);
		engine.changeSprite(truck_Obj,truckEmpty);
		// The Animator is turned off so it doesn't replace the empty-truck sprite just set; Set8
		// turns it back on.
		truck_Obj.GetComponent<Animator>().enabled = false;

		for(int x=0; x<6; x++)
			engine.Visible(bags[x],true);

		engine.Drag(bags[0],true);
	}

	public virtual void Set1a()
	{
		engine.swapArrow(Arrow1,Arrow2);
		// Every SetNa plays bags[1]'s AudioSource, not the bag being dragged.
		bags[1].GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Drop handler for bag 0, with the same pattern as Set3 to Set6 for bags 1 to 4.
	/// </summary>
	public virtual void Set2()
	{
		int isHit = engine.checkHit(bagHit, bags[0]);

		if(isHit==1){
			engine.Drag(bags[0],false);
			bags[0].transform.position = new Vector3(-999,-999,0);

			engine.swapArrow(Arrow2,Arrow1);
			engine.Visible(load,true);
			engine.changeSprite(load,loads[0]);

			engine.Drag(bags[1],true);

			Arrow2.GetComponent<AudioSource>().Play();
		}
		else
			bags[0].transform.position = bagPos[0];
	}

	public virtual void Set2a()
	{
		engine.swapArrow(Arrow1,Arrow2);
		bags[1].GetComponent<AudioSource>().Play();
	}

	public virtual void Set3()
	{
		int isHit = engine.checkHit(bagHit, bags[1]);

		if(isHit==1){
			engine.Drag(bags[1],false);
			bags[1].transform.position = new Vector3(-999,-999,0);

			engine.swapArrow(Arrow2,Arrow1);
			engine.Visible(load,true);
			engine.changeSprite(load,loads[1]);

			engine.Drag(bags[2],true);

			Arrow2.GetComponent<AudioSource>().Play();
		}
		else
			bags[1].transform.position = bagPos[1];
	}
	
	public virtual void Set3a()
	{
		engine.swapArrow(Arrow1,Arrow2);
		bags[1].GetComponent<AudioSource>().Play();
	}

	public virtual void Set4()
	{
		int isHit = engine.checkHit(bagHit, bags[2]);
		
		if(isHit==1){
			engine.Drag(bags[2],false);
			bags[2].transform.position = new Vector3(-999,-999,0);
			
			engine.swapArrow(Arrow2,Arrow1);
			engine.Visible(load,true);
			engine.changeSprite(load,loads[2]);

			engine.Drag(bags[3],true);

			Arrow2.GetComponent<AudioSource>().Play();
		}		
		else
			bags[2].transform.position = bagPos[2];
	}
	
	public virtual void Set4a()
	{
		engine.swapArrow(Arrow1,Arrow2);
		bags[1].GetComponent<AudioSource>().Play();
	}
	
	public virtual void Set5()
	{
		int isHit = engine.checkHit(bagHit, bags[3]);
		
		if(isHit==1){
			engine.Drag(bags[3],false);
			bags[3].transform.position = new Vector3(-999,-999,0);
			
			engine.swapArrow(Arrow2,Arrow1);
			engine.Visible(load,true);
			engine.changeSprite(load,loads[3]);

			engine.Drag(bags[4],true);

			Arrow2.GetComponent<AudioSource>().Play();
		}
		else
			bags[3].transform.position = bagPos[3];
	}
	
	public virtual void Set5a()
	{
		engine.swapArrow(Arrow1,Arrow2);
		bags[1].GetComponent<AudioSource>().Play();
	}
	
	public virtual void Set6()
	{
		int isHit = engine.checkHit(bagHit, bags[4]);
		
		if(isHit==1){
			engine.Drag(bags[4],false);
			bags[4].transform.position = new Vector3(-999,-999,0);
			
			engine.swapArrow(Arrow2,Arrow1);
			engine.Visible(load,true);
			engine.changeSprite(load,loads[4]);

			engine.Drag(bags[5],true);

			Arrow2.GetComponent<AudioSource>().Play();
		}
		else
			bags[4].transform.position = bagPos[4];
	}
	
	public virtual void Set6a()
	{
		engine.swapArrow(Arrow1,Arrow2);
		bags[1].GetComponent<AudioSource>().Play();
	}

	public virtual void Set7()
	{
		int isHit = engine.checkHit(bagHit, bags[5]);
		
		if(isHit==1){
			engine.Drag(bags[5],false);
			bags[5].transform.position = new Vector3(-999,-999,0);
			
			// On the last bag the pointer goes to Arrow3 instead of Arrow1, and enabling Btn1 is
			// what leads to Set8.
			engine.swapArrow(Arrow2,Arrow3);
			engine.Visible(load,true);
			engine.changeSprite(load,loads[5]);
			engine.Enable(Btn1,true);

			Arrow2.GetComponent<AudioSource>().Play();
		}
		else
			bags[5].transform.position = bagPos[5];
	}
	
	public virtual void Set8()
	{
		engine.Visible(Arrow3, false);
		// The truck moves on to 800 units right of TPos, and on arrival iTween sends "EndGames" to
		// Manager.
		iTween.MoveTo(truck,iTween.Hash("x",TPos.transform.position.x+800, "onComplete","EndGames", "onCompleteTarget", Manager, "speed", 200, "easetype", "linear"));
		truck_Obj.GetComponent<Animator>().enabled = true;
		Arrow1.GetComponent<AudioSource>().Play();
		engine.Animate(truck_ani,"trun2");
	}
	
	public virtual void EndGames()
	{
		Arrow1.GetComponent<AudioSource>().Stop();
		StartCoroutine(EndGame(3.0f));
	}

	/// <summary>
	/// Needs an active object named "explode", because GameObject.Find skips inactive ones and the
	/// next line would then hit null.
	/// </summary>
	public virtual IEnumerator EndGame(float time)
	{
		yield return new WaitForSeconds(time);
		
		GameObject Game = GameObject.Find("explode");
		Game.GetComponent<CanvasGroup>().alpha=1;
		bags[0].GetComponent<AudioSource>().Play();
	}
}
