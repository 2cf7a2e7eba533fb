/*
 * Runs a two-field harvesting sequence. Button presses start a harvest animation on each paddy
 * field, and timed coroutines then switch the field to its cut sprite. Next, six grass pieces are
 * dragged one by one into bags, and the six bags are dragged in turn onto the truck, which updates
 * a load sprite. All visibility, enabling, dragging, hit tests and arrow swaps go through the
 * static `engine` calls. The steps chain Set1 → paddyCut1 → Set2 → Set3, then Set4 → Set5 →
 * paddyCut2 → Set6 → Set7 → SetGrouping ×6 → Set8 → Set9…Set19 → Set19a → Set19ab → Set20 →
 * EndGame, while `mAlpha` and `paddyCount` are shared by the Set methods, alphaSet and Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class Level2 : MonoBehaviour
{
	public Transform Arrow1;
	public Transform Arrow2;
	
	public Transform ArrowT;
	public Transform ArrowTa;
	public Transform Machine1;
    public Transform Machine2;

    public Animator harvest1;
	public Animator harvest2;

	public Transform paddy1;
	public Transform paddy2;
	public Sprite paddycut;
	
	public Transform Btn1;
	public Transform Btn2;
	
	/// <summary>
	/// True while a machine is fading in; Update reads it each frame and alphaSet or Set4 clears
	/// it.
	/// </summary>
	public bool mAlpha;
	/// <summary>
	/// Added to the machine's CanvasGroup alpha once per frame, not per second, so from 0 the fade
	/// reaches 1 after 10 frames at the default 0.1.
	/// </summary>
	public float alphaSpeed=0.1f;
	/// <summary>
	/// Picks which machine Update fades (1 means Machine1, anything else Machine2) and which branch
	/// Set1 takes.
	/// </summary>
	public int paddyCount=1;
	
	/// <summary>
	/// padGrass, padBag and arrows are indexed 0 to 5 in parallel by SetGrouping and the
	/// bag-loading steps, so each needs at least six entries.
	/// </summary>
	public Transform[] padGrass;
	public Transform[] padBag;
	public int grCount=0;
	
	public Transform[] arrows;
	public Sprite[] loads;
	public Transform load;

	public Transform truck_hit;
	public Transform Truck;
	public Transform btnLst;
	
	public GameObject Manager;
	public GameObject Truck2;
	
	/// <summary>
	/// paddyCount is 1 until the first cut's alpha fade ends, then 2, so the same button runs the
	/// first field's harvest once and afterwards, or during that fade, moves on to the second machine.
	/// </summary>
	public virtual void Set1()
	{
		if(paddyCount==1 && !mAlpha){
			engine.Visible(Machine1,false);
			engine.Visible(Arrow1,false);
			engine.Animate(harvest1,"paddy");
			engine.Enable(Btn1,false);

			
			Machine1.GetComponent<AudioSource>().Play();
			// 1.9 seconds after the harvest animation starts, paddyCut1 stops this sound and
			// continues with Set2.
			StartCoroutine(paddyCut1(1.9f));
		}
		else
			Set4();
	}
	
	public virtual void Set2()
	{
		mAlpha = true;
		// After 0.5 s alphaSet ends the fade and sets paddyCount to 2, which is what sends later
		// Set1 presses to Set4.
		StartCoroutine(alphaSet(0.5f));
		engine.Visible(Arrow1,false);
		// The field's Animator is turned off first; otherwise it could overwrite the cut sprite
		// set on the next line.
		paddy1.GetComponent<Animator>().enabled = false;
		engine.changeSprite(paddy1,paddycut);
		Set3();
	}
	
	public virtual void Set3()
	{
		engine.Visible(Arrow1,true);
		engine.Enable(Btn1,true);
	}
     
    public virtual void Set4()
    {
		// Clearing mAlpha here stops Update's fade at once, but an alphaSet coroutine already
		// running still sets paddyCount to 2 when it finishes.
		Arrow1.GetComponent<AudioSource>().Play();
		engine.Visible(Arrow1,false);
		mAlpha = false;
		engine.Visible(Machine1,false);
		engine.Visible(Machine2,true);
        engine.Visible(Arrow2, true);
		
		engine.Enable(Btn1,false);
		
		engine.Enable(Btn2,true);
    }
	
	public virtual void Set5()
	{
		engine.Visible(Machine2, false);
		engine.Visible(Arrow2, false);
		engine.Animate(harvest2, "paddy");

		engine.Enable(Btn2, false);


		// Plays Machine1's AudioSource, which is the same one paddyCut2 stops.
		Machine1.GetComponent<AudioSource>().Play();
		StartCoroutine(paddyCut2(1.9f));
	}
	
	public virtual void Set6()
	{
		mAlpha = true;
		StartCoroutine(alphaSet(0.5f));
		engine.Visible(Arrow1,false);
		paddy2.GetComponent<Animator>().enabled = false;
		engine.changeSprite(paddy2,paddycut);
		
		Set7();
	}
	
	public virtual void Set7()
	{
		engine.Visible(paddy1,false);
		engine.Visible(paddy2,false);

		// All six grass pieces are enabled but made non-draggable, and then only piece 0 is armed,
		// so the player must drag them strictly in order.
		for(int x=0; x<6; x++){
			engine.Enable(padGrass[x],true);
			engine.Drag(padGrass[x],false);
		}

		engine.Visible(arrows[0],true);
		engine.Drag(padGrass[0],true);
	}

	/// <summary>
	/// Handles the drop of grass piece `bno` (0 to 5) by showing its bag and arming the next piece;
	/// for example, bno 2 hides arrows[2] and arms padGrass[3] with arrows[3], while bno 5 moves on
	/// to Set8.
	/// </summary>
	public virtual void SetGrouping(int bno)
	{
		engine.Enable(padGrass[bno],false);
		engine.Visible(padBag[bno],true);
		Arrow1.GetComponent<AudioSource>().Play();
		grCount++;

		engine.Visible(arrows[bno],false);
		engine.Drag(padGrass[bno],false);
		
		if(bno < 5){
			engine.Visible(arrows[bno+1],true);
			engine.Drag(padGrass[bno+1],true);
		}
		else
			Set8();
	}

	/// <summary>
	/// Starts the truck-loading phase with bag 0, reusing arrows[0] as its pointer.
	/// </summary>
	public virtual void Set8()
	{
		engine.Visible(arrows[0], true);
		engine.Drag(padBag[0], true);
	}

	public virtual void Set8a()
	{
		engine.swapArrow(arrows[0],ArrowT);
	}
	
	/// <summary>
	/// Drop handler for bag 0. On a miss nothing changes, so the bag stays where it was dropped and
	/// remains draggable.
	/// </summary>
	public virtual void Set9()
	{
		int isHit = engine.checkHit(truck_hit,padBag[0]);

		if(isHit == 1){
			engine.Drag(padBag[0],false);
			// The bag is moved far off screen instead of hidden, which also keeps it from matching
			// a later checkHit.
			padBag[0].transform.position = new Vector3(-999,-999,0);

			engine.Visible(load,true);
			// loads[k] is the truck sprite shown after bag k lands, so `loads` needs six entries.
			engine.changeSprite(load,loads[0]);
			
			Set10();
			Arrow2.GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Each SetN that follows a hit points the arrow at the next bag and arms it, and the matching
	/// SetNa swaps it back to ArrowT; Set9/11/13/15/17/19 handle bags 0 to 5 in the same way.
	/// </summary>
	public virtual void Set10()
	{
		engine.swapArrow(ArrowT,arrows[1]);
		engine.Drag(padBag[1],true);
	}

	public virtual void Set10a()
	{
		engine.swapArrow(arrows[1],ArrowT);
	}

	public virtual void Set11()
	{
		int isHit = engine.checkHit(truck_hit,padBag[1]);
		
		if(isHit == 1){
			engine.Drag(padBag[1],false);			
			padBag[1].transform.position = new Vector3(-999,-999,0);
			
			engine.Visible(load,true);
			engine.changeSprite(load,loads[1]);

			Arrow2.GetComponent<AudioSource>().Play();
			Set12();
		}
	}
	
	public virtual void Set12()
	{
		engine.swapArrow(ArrowT,arrows[2]);
		engine.Drag(padBag[2],true);
	}

	public virtual void Set12a()
	{
		engine.swapArrow(arrows[2],ArrowT);
	}
	
	public virtual void Set13()
	{
		int isHit = engine.checkHit(truck_hit,padBag[2]);
		
		if(isHit == 1){
			engine.Drag(padBag[2],false);
			padBag[2].transform.position = new Vector3(-999,-999,0);
			
			engine.Visible(load,true);
			engine.changeSprite(load,loads[2]);
			
			Arrow2.GetComponent<AudioSource>().Play();
			Set14();
		}
	}
	
	public virtual void Set14()
	{
		engine.swapArrow(ArrowT,arrows[3]);
		engine.Drag(padBag[3],true);
	}

	public virtual void Set14a()
	{
		engine.swapArrow(arrows[3],ArrowT);
	}
	
	public virtual void Set15()
	{
		int isHit = engine.checkHit(truck_hit,padBag[3]);
		
		if(isHit == 1){
			engine.Drag(padBag[3],false);
			padBag[3].transform.position = new Vector3(-999,-999,0);
			
			engine.Visible(load,true);
			engine.changeSprite(load,loads[3]);

			Arrow2.GetComponent<AudioSource>().Play();
			Set16();
		}
	}
	
	public virtual void Set16()
	{
		engine.swapArrow(ArrowT,arrows[4]);
		engine.Drag(padBag[4],true);
	}

	public virtual void Set16a()
	{
		engine.swapArrow(arrows[4],ArrowT);
	}
	
	public virtual void Set17()
	{
		int isHit = engine.checkHit(truck_hit,padBag[4]);
		
		if(isHit == 1){
			engine.Drag(padBag[4],false);
			padBag[4].transform.position = new Vector3(-999,-999,0);
			
			engine.Visible(load,true);
			engine.changeSprite(load,loads[4]);
			
			Arrow2.GetComponent<AudioSource>().Play();
			Set18();
		}
	}
	
	public virtual void Set18()
	{
		engine.swapArrow(ArrowT,arrows[5]);
		engine.Drag(padBag[5],true);
	}

	public virtual void Set18a()
	{
		engine.swapArrow(arrows[5],ArrowT);
	}
	
	public virtual void Set19()
	{
		int isHit = engine.checkHit(truck_hit,padBag[5]);
		
		if(isHit == 1){
			engine.Drag(padBag[5],false);
			padBag[5].transform.position = new Vector3(-999,-999,0);
			
			engine.Visible(load,true);
			engine.changeSprite(load,loads[5]);

			Arrow2.GetComponent<AudioSource>().Play();
			Set19a();
		}
	}

	/// <summary>
	/// After the sixth bag, ArrowT hands over to ArrowTa and btnLst becomes pressable, and that
	/// button leads to Set19ab.
	/// </summary>
	public virtual void Set19a()
	{
		engine.swapArrow(ArrowT, ArrowTa);
		engine.Enable(btnLst, true);
	}
	
	public virtual void Set19ab()
	{

		engine.Visible(ArrowTa, false);
		Truck.GetComponent<Animator>().enabled = true;
		engine.Visible(load,false);

		Truck2.GetComponent<AudioSource>().Play();

		// Moves Truck2 to 1500 units left of Truck's current x, at a linear speed of 200. iTween
		// sends "Set20" to Manager when the move finishes, so Manager must carry a component with
		// a Set20 method.
		iTween.MoveTo(Truck2, iTween.Hash("x", Truck.transform.position.x - 1500, "onComplete", "Set20", "onCompleteTarget", Manager, "speed", 200, "easetype", "linear"));

	}
	
	public virtual void Set20()
	{
		Truck2.GetComponent<AudioSource>().Stop();

		StartCoroutine(EndGame(1.0f));
	}

	/// <summary>
	/// GameObject.Find only returns active objects, so an "explode" object must be active in the
	/// scene, or the next line dereferences null.
	/// </summary>
	public virtual IEnumerator EndGame(float time)
	{
		yield return new WaitForSeconds(time);
		
		GameObject Game = GameObject.Find("explode");
		Game.GetComponent<CanvasGroup>().alpha=1;
		ArrowT.GetComponent<AudioSource>().Play();
	}
	
	public virtual IEnumerator paddyCut1(float time)
	{
		yield return new WaitForSeconds(time);
		Machine1.GetComponent<AudioSource>().Stop();
		Set2();
	}
	
	public virtual IEnumerator paddyCut2(float time)
	{
		yield return new WaitForSeconds(time);
		Machine1.GetComponent<AudioSource>().Stop();
		Set6();
	}

	/// <summary>
	/// Shared by both cuts: after the second cut paddyCount is already 2, and only mAlpha is reset.
	/// </summary>
	public virtual IEnumerator alphaSet(float time)
	{
		yield return new WaitForSeconds(time);
		mAlpha = false;
		paddyCount = 2;
	}
	
	public virtual void Update()
	{
		// CanvasGroup alpha is fetched and written back on every frame for as long as mAlpha stays
		// set.
		if(paddyCount==1)
		{
			if (mAlpha)
				Machine1.GetComponent<CanvasGroup>().alpha = Machine1.GetComponent<CanvasGroup>().alpha + alphaSpeed;
		}
		else
		{
			if (mAlpha)
				Machine2.GetComponent<CanvasGroup>().alpha = Machine2.GetComponent<CanvasGroup>().alpha + alphaSpeed;
		}
	}
}
