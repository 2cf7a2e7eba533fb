/*
 * Runs a four-round assembly puzzle. In each round the player places a rail piece on its target,
 * then two nails, then the hammer, which starts a timed hammering animation before the next round
 * opens. Each public check (Set2, Set4, Set6, Set8 and their counterparts in later rounds) asks
 * engine.checkHit whether the dragged piece landed on the round's hit area. A result of 1 runs the
 * next success step; anything else snaps the piece back to the start position Main recorded. curNo
 * holds the round so the shared hammer handlers reach that round's steps.
 */
using UnityEngine;
using System.Collections;

public class Level8 : MonoBehaviour {
	
	public Transform Arrow1;
	public Transform Arrow2;
	public Transform Arrow3;
	public Transform Arrow4;
	public Transform Arrow5;
	public Transform Arrow6;
	public Transform Arrow7;

	public Transform Hammer;
	public Transform Hammer_obj;
	
	public Animator Hammer_ani;

	/// <summary>
	/// Start positions of the draggable rail pieces, filled by Main. Index k holds Drail k, and
	/// index 0 repeats Drail1 so the indices match the piece numbers.
	/// </summary>
	public Vector3[] Drailpos;
	public Transform Drail1;
	public Transform Drail2;
	public Transform Drail3;
	public Transform Drail4;

	public Transform rail1_hit;
	public Transform rail2_hit;
	public Transform rail3_hit;
	public Transform rail4_hit;

	public Transform Rail1;
	public Transform Rail2;
	public Transform Rail3;
	public Transform Rail4;
	
	public Transform Nail1;
	public Transform Nail2;
	public Transform Nail3;
	public Transform Nail4;
	public Transform Nail5;
	public Transform Nail6;
	public Transform Nail7;
	public Transform Nail8;

	/// <summary>
	/// Current round, 1 to 4. Set11, Set21 and Set31 advance it after each hammering, and
	/// hammerDrop and hammerMove dispatch on it.
	/// </summary>
	public int curNo = 1;

	/// <summary>
	/// Rail appearance per stage, used in this order for every rail: index 0 once the rail is
	/// placed, 1 after the first nail, 2 after the second nail, 3 after hammering.
	/// </summary>
	public Sprite[] Rails;

	/// <summary>
	/// Index 0 holds the hammer's start position and index k the start of Nail k, so a missed drop
	/// of Nail3 returns it to nailPos[3].
	/// </summary>
	public Vector3[] nailPos;
	/// <summary>
	/// Where the hammering animation is placed in rounds 2 to 4: indices 2, 3 and 4 map to Ani2,
	/// Ani3 and Ani4. Indices 0 and 1 are only copies of Ani2, and round 1 leaves Hammer_obj where
	/// the scene put it.
	/// </summary>
	public Vector3[] aniPos;
	public Transform Ani2;
	public Transform Ani3;
	public Transform Ani4;

	// Use this for initialization
	public void Start () {
		// Main has to come first so that every snap-back position is recorded before any piece can
		// be dragged.
		Main();
		Set1();
	}

	/*Rail 1*/

	public void Set1()
	{
		// Round 1 opens by making Drail2 draggable; rail piece 2 belongs to the first rail and
		// Drail1 to the second.
		engine.Drag(Drail2,true);
	}

	public void Set1a()
	{
		engine.swapArrow(Arrow1, Arrow2);
	}
	
	public void Set2()
	{
		// On a miss, Drail2 goes back to Drailpos[2], its position when Main ran.
		int isHit = engine.checkHit(rail1_hit,Drail2);
		if(isHit==1)
		Set3();
		
		else
		Drail2.transform.position = Drailpos[2];
	}
	
	public void Set3()
	{
		engine.Visible(Rail1,true);
		Arrow1.GetComponent<AudioSource>().Play();
		engine.changeSprite(Rail1,Rails[0]);
		engine.Drag(Drail2,false);
		// Dragging is switched off first, then the placed piece is parked far off screen at (-999,
		// -999) rather than hidden.
		Drail2.transform.position = new Vector3(-999,-999,0);
		engine.swapArrow(Arrow2,Arrow3);
		engine.Drag(Nail1,true);
	}

	/// <summary>
	/// Each "a" method passes swapArrow the same two arrows as the matching success step, in
	/// reverse order: Set3 calls swapArrow(Arrow2, Arrow3) and Set3a calls swapArrow(Arrow3,
	/// Arrow2).
	/// </summary>
	public void Set3a()
	{
		engine.swapArrow(Arrow3, Arrow2);
	}
	
	public void Set4()
	{
		int isHit = engine.checkHit(rail1_hit,Nail1);
		if(isHit==1)
			Set5();
		
		else
			Nail1.transform.position = nailPos[1];
	}
	
	public void Set5()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		engine.changeSprite(Rail1,Rails[1]);
		engine.Drag(Nail1,false);
		Nail1.transform.position = new Vector3(-999,-999,0);
		engine.swapArrow(Arrow2,Arrow3);
		engine.Drag(Nail2,true);
	}
	
	public void Set5a()
	{
		engine.swapArrow(Arrow3, Arrow2);
	}
	
	public void Set6()
	{
		int isHit = engine.checkHit(rail1_hit,Nail2);
		if(isHit==1)
			Set7();
		
		else
			Nail2.transform.position = nailPos[2];
	}
	
	public void Set7()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		engine.changeSprite(Rail1,Rails[2]);
		engine.Drag(Nail2,false);
		Nail2.transform.position = new Vector3(-999,-999,0);
		engine.swapArrow(Arrow2,Arrow4);
		engine.Drag(Hammer,true);
	}
	
	public void Set7a()
	{
		engine.swapArrow(Arrow4, Arrow2);
	}
	
	public void Set8()
	{
		int isHit = engine.checkHit(rail1_hit,Hammer);
		if(isHit==1)
			Set9();
		
		else
			Hammer.transform.position = nailPos[0];
	}

	public void Set9()
	{
		// During hammering, the draggable hammer and this round's arrow are hidden while
		// Hammer_obj plays "hammering". Rail1 stays hidden until Set10 shows it with its final
		// sprite.
		engine.Drag(Hammer,false);
		engine.Visible(Hammer, false);
		engine.Visible(Arrow2,false);
		engine.Visible(Hammer_obj,true);
		engine.Animate(Hammer_ani,"hammering");
		Hammer.GetComponent<AudioSource>().Play();
		engine.Visible(Rail1, false);
		// Hammer1 waits 3.375 seconds and then calls Set10, so the round cannot move on before
		// that delay ends.
		StartCoroutine(Hammer1(3.375f));

	}

	/// <summary>
	/// Restores the scene after hammering: shows Rail1 as Rails[3], hides the animation object and
	/// returns the hammer to nailPos[0], ready for round 2.
	/// </summary>
	public void Set10()
	{
		engine.Visible(Rail1, true);
		engine.changeSprite(Rail1,Rails[3]);
		engine.Visible(Hammer_obj,false);
		Hammer.transform.position = nailPos[0];
		engine.Visible(Hammer,true);
		Set11();
	}

	public void Set11()
	{
		engine.Visible(Arrow1,true);
		engine.Drag(Drail1,true);
		// From here on, hammerDrop and hammerMove route to round 2's steps (Set18 and Set17a).
		curNo = 2;
	}
	public void Set11a()
	{
		engine.swapArrow(Arrow1, Arrow5);
	}
	public void Set12()
	{
		int isHit = engine.checkHit(rail2_hit,Drail1);
		if(isHit==1)
			Set13();
		
		else
			Drail1.transform.position = Drailpos[1];
	}
	
	public void Set13()
	{
		engine.Visible(Rail2,true);
		Arrow1.GetComponent<AudioSource>().Play();
		engine.changeSprite(Rail2,Rails[0]);
		engine.Drag(Drail1,false);
		Drail1.transform.position = new Vector3(-999,-999,0);
		engine.swapArrow(Arrow5,Arrow3);
		engine.Drag(Nail3,true);
	}

	public void Set13a()
	{
		engine.swapArrow(Arrow3, Arrow5);
	}
	
	public void Set14()
	{
		int isHit = engine.checkHit(rail2_hit,Nail3);
		if(isHit==1)
			Set15();
		
		else
			Nail3.transform.position = nailPos[3];
	}
	
	public void Set15()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		engine.changeSprite(Rail2,Rails[1]);
		engine.Drag(Nail3,false);
		Nail3.transform.position = new Vector3(-999,-999,0);
		engine.swapArrow(Arrow5,Arrow3);
		engine.Drag(Nail4,true);
	}

	public void Set15a()
	{
		engine.swapArrow(Arrow3, Arrow5);
	}
	
	public void Set16()
	{
		int isHit = engine.checkHit(rail2_hit,Nail4);
		if(isHit==1)
			Set17();
		
		else
			Nail4.transform.position = nailPos[4];
	}
	
	public void Set17()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		engine.changeSprite(Rail2,Rails[2]);
		engine.Drag(Nail4,false);
		Nail4.transform.position = new Vector3(-999,-999,0);
		engine.swapArrow(Arrow5,Arrow4);
		engine.Drag(Hammer,true);
	}

	public void Set17a()
	{
		engine.swapArrow(Arrow4, Arrow5);
	}
	
	public void Set18()
	{
		int isHit = engine.checkHit(rail2_hit,Hammer);
		if(isHit==1)
			Set19();
		
		else
			Hammer.transform.position = nailPos[0];
	}
	
	public void Set19()
	{
		engine.Drag(Hammer,false);
		engine.Visible(Hammer, false);
		engine.Visible(Arrow5,false);
		// Unlike Set9, this step moves the animation object first; aniPos[2] is Ani2's position as
		// recorded in Main.
		Hammer_obj.transform.position = aniPos[2];
		engine.Visible(Hammer_obj,true);
		engine.Animate(Hammer_ani,"hammering");
		Hammer.GetComponent<AudioSource>().Play();
		engine.Visible(Rail2, false);
		StartCoroutine(Hammer2(3.375f));
		
	}
	
	public void Set20()
	{
		engine.Visible(Rail2, true);
		engine.changeSprite(Rail2,Rails[3]);
		engine.Visible(Hammer_obj,false);
		Hammer.transform.position = nailPos[0];
		engine.Visible(Hammer,true);
		Set21();
	}
	
	public void Set21()
	{
		engine.Visible(Arrow1,true);
		engine.Drag(Drail3,true);
		curNo = 3;
	}
	public void Set21a()
	{
		engine.swapArrow(Arrow1, Arrow6);
	}
	public void Set22()
	{
		int isHit = engine.checkHit(rail3_hit,Drail3);
		if(isHit==1)
			Set23();
		
		else
			Drail3.transform.position = Drailpos[3];
	}
	
	public void Set23()
	{
		engine.Visible(Rail3,true);
		Arrow1.GetComponent<AudioSource>().Play();
		engine.changeSprite(Rail3,Rails[0]);
		engine.Drag(Drail3,false);
		Drail3.transform.position = new Vector3(-999,-999,0);
		engine.swapArrow(Arrow6,Arrow3);
		engine.Drag(Nail5,true);
	}

	public void Set23a()
	{
		engine.swapArrow(Arrow3, Arrow6);
	}
	
	public void Set24()
	{
		int isHit = engine.checkHit(rail3_hit,Nail5);
		if(isHit==1)
			Set25();
		
		else
			Nail5.transform.position = nailPos[5];
	}
	
	public void Set25()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		engine.changeSprite(Rail3,Rails[1]);
		engine.Drag(Nail5,false);
		Nail5.transform.position = new Vector3(-999,-999,0);
		engine.swapArrow(Arrow6,Arrow3);
		engine.Drag(Nail6,true);
	}

	public void Set25a()
	{
		engine.swapArrow(Arrow3, Arrow6);
	}
	
	public void Set26()
	{
		int isHit = engine.checkHit(rail3_hit,Nail6);
		if(isHit==1)
			Set27();
		
		else
			Nail6.transform.position = nailPos[6];
	}
	
	public void Set27()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		engine.changeSprite(Rail3,Rails[2]);
		engine.Drag(Nail6,false);
		Nail6.transform.position = new Vector3(-999,-999,0);
		engine.swapArrow(Arrow6,Arrow4);
		engine.Drag(Hammer,true);
	}

	public void Set27a()
	{
		engine.swapArrow(Arrow4, Arrow6);
	}

	public void Set28()
	{
		int isHit = engine.checkHit(rail3_hit,Hammer);
		if(isHit==1)
			Set29();
		
		else
			Hammer.transform.position = nailPos[0];
	}
	
	public void Set29()
	{
		engine.Drag(Hammer,false);
		engine.Visible(Hammer, false);
		engine.Visible(Arrow6,false);
		Hammer_obj.transform.position = aniPos[3];
		engine.Visible(Hammer_obj,true);
		engine.Animate(Hammer_ani,"hammering");
		Hammer.GetComponent<AudioSource>().Play();
		engine.Visible(Rail3, false);
		StartCoroutine(Hammer3(3.375f));
		
	}
	
	public void Set30()
	{
		engine.Visible(Rail3, true);
		engine.changeSprite(Rail3,Rails[3]);
		engine.Visible(Hammer_obj,false);
		Hammer.transform.position = nailPos[0];
		engine.Visible(Hammer,true);
		Set31();
	}
	
	public void Set31()
	{
		engine.Visible(Arrow1,true);
		engine.Drag(Drail4,true);
		curNo = 4;
	}
	public void Set31a()
	{
		engine.swapArrow(Arrow1, Arrow7);
	}
	public void Set32()
	{
		int isHit = engine.checkHit(rail4_hit,Drail4);
		if(isHit==1)
			Set33();
		
		else
			Drail4.transform.position = Drailpos[4];
	}
	
	public void Set33()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		engine.Visible(Rail4,true);
		engine.changeSprite(Rail4,Rails[0]);
		engine.Drag(Drail4,false);
		Drail4.transform.position = new Vector3(-999,-999,0);
		engine.swapArrow(Arrow7,Arrow3);
		engine.Drag(Nail7,true);
	}

	public void Set33a()
	{
		engine.swapArrow(Arrow3, Arrow7);
	}
	
	public void Set34()
	{
		int isHit = engine.checkHit(rail4_hit,Nail7);
		if(isHit==1)
			Set35();
		
		else
			Nail7.transform.position = nailPos[7];
	}
	
	public void Set35()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		engine.changeSprite(Rail4,Rails[1]);
		engine.Drag(Nail7,false);
		Nail7.transform.position = new Vector3(-999,-999,0);
		engine.swapArrow(Arrow7,Arrow3);
		engine.Drag(Nail8,true);
	}

	public void Set35a()
	{
		engine.swapArrow(Arrow3, Arrow7);
	}
	
	public void Set36()
	{
		int isHit = engine.checkHit(rail4_hit,Nail8);
		if(isHit==1)
			Set37();
		
		else
			Nail8.transform.position = nailPos[8];
	}
	
	public void Set37()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		engine.changeSprite(Rail4,Rails[2]);
		engine.Drag(Nail8,false);
		Nail8.transform.position = new Vector3(-999,-999,0);
		engine.swapArrow(Arrow7,Arrow4);
		engine.Drag(Hammer,true);
	}

	public void Set37a()
	{
		engine.swapArrow(Arrow4, Arrow7);
	}
	
	public void Set38()
	{
		int isHit = engine.checkHit(rail4_hit,Hammer);
		if(isHit==1)
			Set39();
		
		else
			Hammer.transform.position = nailPos[0];
	}
	
	public void Set39()
	{
		engine.Drag(Hammer,false);
		engine.Visible(Hammer, false);
		engine.Visible(Arrow7,false);
		Hammer_obj.transform.position = aniPos[4];
		engine.Visible(Hammer_obj,true);
		engine.Animate(Hammer_ani,"hammering");
		Hammer.GetComponent<AudioSource>().Play();
		engine.Visible(Rail4, false);
		StartCoroutine(Hammer4(3.375f));
		
	}
	
	public void Set40()
	{
		engine.Visible(Rail4, true);
		engine.changeSprite(Rail4,Rails[3]);
		engine.Visible(Hammer_obj,false);
		Hammer.transform.position = nailPos[0];
		engine.Visible(Hammer,true);

		
		// Once the fourth rail is hammered, EndGame reveals the result three seconds later.
		StartCoroutine(EndGame(3f));
	}

	public void hammerDrop()
	{
		// One hammer object serves all four rounds, so a drop is routed by curNo: 1 to Set8, 2 to
		// Set18, 3 to Set28, 4 to Set38. Any other value does nothing.
		if (curNo == 1)
			Set8();
		
		else if (curNo == 2)
			Set18();
		
		else if (curNo == 3)
			Set28();
		
		else if (curNo == 4)
			Set38();
	}
	
	
	public void hammerMove()
	{
		// Routes the same way to the round's "a" arrow step: Set7a, Set17a, Set27a or Set37a.
		if (curNo == 1)
			Set7a();
		
		else if (curNo == 2)
			Set17a();
		
		else if (curNo == 3)
			Set27a();
		
		else if (curNo == 4)
			Set37a();
	}

	public IEnumerator Hammer1(float time)
	{
		//animation wait
		yield return new WaitForSeconds (time);
		Set10();
	}
	
	public IEnumerator Hammer2(float time)
	{
		//animation wait
		yield return new WaitForSeconds (time);
		Set20();
	}
	
	public IEnumerator Hammer3(float time)
	{
		//animation wait
		yield return new WaitForSeconds (time);
		Set30();
	}
	
	public IEnumerator Hammer4(float time)
	{
		//animation wait
		yield return new WaitForSeconds (time);
		Set40();
	}
	
	public IEnumerator EndGame(float time)
	{
		//animation wait
		
		yield return new WaitForSeconds (time);
		// Finds the scene object named "explode", makes its CanvasGroup fully opaque and then
		// plays the sound attached to Nail1.
		GameObject Game = GameObject.Find("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1;
		Nail1.GetComponent<AudioSource>().Play();
		
	}

	public void Main () {
		Drailpos = new Vector3[]{Drail1.transform.position, 
			Drail1.transform.position, 
			Drail2.transform.position,
			Drail3.transform.position,
			Drail4.transform.position};
		
		nailPos = new Vector3[]{Hammer.transform.position, 
			Nail1.transform.position, 
			Nail2.transform.position,
			Nail3.transform.position,
			Nail4.transform.position,
			Nail5.transform.position,
			Nail6.transform.position,
			Nail7.transform.position,
			Nail8.transform.position};

		aniPos = new Vector3[]{Ani2.transform.position,
			Ani2.transform.position, 
			Ani2.transform.position, 
			Ani3.transform.position, 
			Ani4.transform.position};
	}
}
