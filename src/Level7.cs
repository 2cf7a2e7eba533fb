/*
 * Runs a lever-and-tyre minigame in four stages tracked by Stage. Set1, Set2, Set3, Set7, Set8,
 * Set9b, Set10, Set21, Set22, Set23b and Set24 are not called inside this class, so they act as
 * entry points for drag starts and drops. The other Set methods chain from them. Each lever hit
 * plays an animation, and a coroutine waits 2.25 seconds before the matching follow-up step runs.
 * Stages 1 and 2 work on the big tyre (LTyre, netPos) and stages 3 and 4 on the small one (LTyre2,
 * netPos2). The counters netcount, tcount and trcount are shared by all stages and reset between
 * them.
 */
using UnityEngine;
using System.Collections;

public class Level7 : MonoBehaviour {
	public Transform Arrow1;
	public Transform Arrow2;
	public Transform Arrow3;
	public Transform Arrow4;
	public Transform Arrow5;
	public Transform Arrow6;
	public Transform Arrow7;
	public Transform Lever;
	public Transform Tyre_big_hit;
	public Transform Tyre_small_hit;
	public Sprite[] BTyre;
	public Transform LTyre;
	public Animator lvr_anim;
	public Transform lvr_obj;
	/// <summary>
	/// Indexes netPos, netPos2, BTyre, BTyre2 and Tray. It runs 0 to 6 in stages 1 and 3, then 7 to
	/// 13 in stages 2 and 4, so BTyre and BTyre2 need at least 14 sprites.
	/// </summary>
	public int netcount;
	/// <summary>
	/// Position index for stage 2 and 4 hits, 0 to 5, so each hit uses the next net position.
	/// </summary>
	public int tcount = 0;
	/// <summary>
	/// Counts down from 6 in stages 2 and 4, so Tray sprites are shown in reverse, from Tray[5] to
	/// Tray[0].
	/// </summary>
	public int trcount = 6;
	public Vector3 Lever_pos;
	public Vector3 tyre_b_pos;
	public Vector3 tyre2_b_pos;
	public Transform tray;
	public Sprite[] Tray;
	public Transform wtyre_hit1;
	public Transform wtyre_hit2;

	public Vector3[] netPos;

	public Transform net1;
	public Transform net2;
	public Transform net3;
	public Transform net4;
	public Transform net5;
	public Transform net6;

	public Vector3[] netPos2;

	public Transform net21;
	public Transform net22;
	public Transform net23;
	public Transform net24;
	public Transform net25;
	public Transform net26;

	public Sprite[] BTyre2;
	public Transform LTyre2;

	public Transform waste1;
	public Sprite wast1;
	public Transform newL;

	public Transform waste2;
	public Sprite wast2;
	public Transform newS;

	/// <summary>
	/// 1 is the big tyre, 2 is the big tyre refilled, 3 is the small tyre, and 4 is the small tyre
	/// refilled.
	/// </summary>
	public int Stage = 1;


	/// <summary>
	/// Main must fill netPos and netPos2 before any lever hit reads them.
	/// </summary>
	void Start(){
		Main ();
		Lever_pos = Lever.transform.position;
	}

	public void Set1(){
		engine.swapArrow (Arrow2, Arrow1);
		engine.Drag (Lever, true);
	}

	/// <summary>
	/// In stages 3 and 4 the arrow swap involves Arrow5 instead of Arrow2.
	/// </summary>
	public void Set2(){
		if (Stage == 1 || Stage == 2)
			engine.swapArrow (Arrow1, Arrow2);
		else
			Set16 ();
	}

	/// <summary>
	/// A miss snaps the lever back to Lever_pos. A hit branches on Stage to the stage-specific
	/// handler.
	/// </summary>
	public void Set3(){
		if (Stage == 1 || Stage == 2) {
			int isHit = engine.checkHit (Tyre_big_hit, Lever);

			if (isHit == 1) {
				if (Stage == 1)
					Set4 ();
				else if (Stage == 2)
					Set12 ();
			} else
				Lever.transform.position = Lever_pos;
		} else {
			Set17 ();
		}
	}

	/// <summary>
	/// The lever is disabled while the animation plays, so no second hit can start before Set5
	/// runs.
	/// </summary>
	public void Set4(){
		engine.Enable (Lever, false);
		engine.Visible (Arrow2, false);

		engine.Visible (lvr_obj, true);
		lvr_obj.transform.position = netPos [netcount];

		Lever.GetComponent<AudioSource> ().Play ();

		engine.Animate (lvr_anim, "lever_anim");
		StartCoroutine (LeverTime (2.25f));
	}

	/// <summary>
	/// Example: after the sixth hit netcount becomes 6, the tyre shows BTyre[6], and Set6 runs
	/// instead of another Set1.
	/// </summary>
	public void Set5(){
		Lever.GetComponent<AudioSource> ().Stop ();

		engine.Visible (lvr_obj, false);
		Lever.transform.position = Lever_pos;
		engine.Enable (Lever, true);
		netcount++;

		engine.changeSprite (LTyre, BTyre [netcount]);
		engine.changeSprite (tray, Tray [netcount]);

		if (netcount < 6)
			Set1 ();
		else
			Set6 ();
	}

	public void Set6(){
		engine.Drag (Lever, false);
		engine.Drag (LTyre, true);
		engine.Visible (Arrow2, true);
	}

	public void Set7(){
		// Saves where the drag started so Set9 can put the tyre back after it is dropped on the
		// waste target.
		tyre_b_pos = LTyre.transform.position;
		engine.swapArrow (Arrow2, Arrow3);
	}

	public void Set8(){
		int isWthere = engine.checkHit (LTyre, wtyre_hit1);
		if (isWthere == 1)
			Set9 ();
	}

	public void Set9(){
		LTyre.transform.position = tyre_b_pos;
		engine.Drag (LTyre, false);
		engine.Visible (LTyre, false);
		engine.changeSprite (waste1, wast1);
		engine.Drag (newL, true);
		Arrow1.GetComponent<AudioSource> ().Play ();
		// Jumps to the second half of BTyre, so refilling starts from BTyre[7].
		netcount = 7;
		engine.swapArrow (Arrow3, Arrow4);
	}

	public void Set9b(){
		engine.swapArrow (Arrow4, Arrow2);
	}

	/// <summary>
	/// Only a drop on Tyre_big_hit counts. Set11 runs first with netcount already 7 from Set9.
	/// </summary>
	public void Set10(){
		int isdrpd = engine.checkHit (newL, Tyre_big_hit);
		if (isdrpd == 1) {
			Set11 ();
			netcount = 7;
			Arrow2.GetComponent<AudioSource> ().Play ();
			tcount = 0;
		}
	}

	public void Set11(){
		Lever.GetComponent<AudioSource> ().Stop ();
		engine.Drag (newL, false);
		// Moves the new tyre far off screen instead of hiding it.
		newL.transform.position = new Vector3 (-999,-999,0);
		engine.changeSprite (LTyre, BTyre [netcount]);
		engine.Visible (LTyre, true);
		engine.swapArrow (Arrow2, Arrow1);
		Set1 ();
		Stage = 2;
	}

	/// <summary>
	/// Example: on the first stage 2 hit, trcount goes from 6 to 5 and Tray[5] is shown, the effect
	/// is placed at netPos[0], and tcount becomes 1.
	/// </summary>
	public void Set12(){
		engine.Enable (Lever, false);
		engine.Visible (Arrow2, false);

		engine.Visible (lvr_obj, true);
		trcount--;
		engine.changeSprite (tray, Tray [trcount]);
		lvr_obj.transform.position = netPos [tcount];
		tcount++;

		Lever.GetComponent<AudioSource> ().Play ();
		engine.Animate (lvr_anim, "lever_anim");
		StartCoroutine (LeverTime2 (2.25f));
	}

	/// <summary>
	/// Loops back through Set11, which re-arms the lever, until six hits bring netcount from 7 to
	/// 13.
	/// </summary>
	public void Set13(){
		Lever.GetComponent<AudioSource> ().Stop ();

		engine.Visible (lvr_obj, false);
		Lever.transform.position = Lever_pos;
		engine.Enable (Lever, true);
		netcount++;

		engine.changeSprite (LTyre, BTyre [netcount]);

		if (netcount < 13)
			Set11 ();
		else
			Set14 ();
	}

	/// <summary>
	/// Resets the counters so stage 3 reuses the same indexing as stage 1.
	/// </summary>
	public void Set14(){
		engine.Drag (Lever, false);
		Set15 ();
		Stage = 3;
		netcount = 0;
		tcount = 0;
		trcount = 6;
	}

	public void Set15(){
		engine.swapArrow (Arrow5, Arrow1);
		engine.Drag (Lever, true);
	}

	public void Set16(){
		engine.swapArrow (Arrow1, Arrow5);
	}

	/// <summary>
	/// Same as Set3 but against the small tyre target.
	/// </summary>
	public void Set17(){
		int isHit = engine.checkHit (Tyre_small_hit, Lever);
		if (isHit == 1) {
			if (Stage == 3)
				Set18 ();
			else if (Stage == 4)
				Set26 ();
		} else
			Lever.transform.position = Lever_pos;
	}

	public void Set18(){
		engine.Enable (Lever, false);
		engine.Visible (Arrow5, false);
		engine.Visible (lvr_obj, true);
		lvr_obj.transform.position = netPos2 [netcount];

		engine.Animate (lvr_anim, "lever_anim");
		Lever.GetComponent<AudioSource> ().Play ();

		StartCoroutine(LeverTime3(2.25f));
	}

	/// <summary>
	/// Mirrors Set5 for the small tyre, using BTyre2 and ending in Set20 after six hits.
	/// </summary>
	public void Set19(){
		Lever.GetComponent<AudioSource> ().Stop ();
		engine.Visible (lvr_obj, false);
		Lever.transform.position = Lever_pos;
		engine.Enable (Lever, true);
		netcount++;

		engine.changeSprite (LTyre2, BTyre2 [netcount]);
		engine.changeSprite (tray, Tray[netcount]);


		if (netcount < 6)
			Set15 ();
		else
			Set20 ();
	}

	public void Set20(){
		engine.Drag (Lever, false);
		engine.Drag (LTyre2, true);
		engine.Visible (Arrow5, true);
	}

	public void Set21(){
		tyre2_b_pos = LTyre2.transform.position;
		engine.swapArrow (Arrow5, Arrow6);
	}

	/// <summary>
	/// Mirrors Set8 for the small tyre and the second waste target.
	/// </summary>
	public void Set22(){
		int isWthere = engine.checkHit (LTyre2, wtyre_hit2);
		if (isWthere == 1)
			Set23 ();
	}

	public void Set23(){
		LTyre2.transform.position = tyre2_b_pos;
		engine.Drag (LTyre2, false);
		engine.Visible (LTyre2, false);
		Arrow1.GetComponent<AudioSource> ().Play ();
		engine.changeSprite (waste2, wast2);
		engine.Drag (newS, true);
		netcount = 7;

		engine.swapArrow (Arrow6, Arrow7);
	}

	public void Set23b(){
		engine.swapArrow (Arrow7, Arrow5);
	}

	public void Set24(){
		int isdrpd = engine.checkHit (newS, Tyre_small_hit);
		if (isdrpd == 1) {
			Set25 ();
			netcount = 7;
			tcount = 0;
			Arrow2.GetComponent<AudioSource> ().Play ();
		}
	}

	public void Set25(){
		engine.Drag (newS, false);
		newS.transform.position = new Vector3 (-999,-999,0);
		engine.changeSprite (LTyre2, BTyre2 [netcount]);
		engine.Visible (LTyre2, true);
		engine.swapArrow (Arrow5, Arrow1);
		Set15 ();
		Stage = 4;
	}

	/// <summary>
	/// Mirrors Set12 with netPos2. tcount was reset to 0 by Set24.
	/// </summary>
	public void Set26(){
		engine.Enable (Lever, false);
		engine.Visible (Arrow5, false);

		engine.Visible (lvr_obj, true);
		trcount--;
		engine.changeSprite (tray, Tray [trcount]);
		lvr_obj.transform.position = netPos2 [tcount];
		tcount++;

		engine.Animate (lvr_anim, "lever_anim");
		Lever.GetComponent<AudioSource> ().Play ();
		StartCoroutine (LeverTime4 (2.25f));
	}

	/// <summary>
	/// After the sixth refill hit netcount reaches 13 and the game ends through Set28.
	/// </summary>
	public void Set27(){

		engine.Visible (lvr_obj, false);
		Lever.GetComponent<AudioSource> ().Stop ();
		Lever.transform.position = Lever_pos;
		engine.Enable (Lever, true);
		netcount++;

		engine.changeSprite (LTyre2, BTyre2 [netcount]);

		if (netcount < 13)
			Set25 ();
		else
			Set28 ();
	}

	/// <summary>
	/// With the lever no longer draggable, no further hits can occur during the end delay.
	/// </summary>
	public void Set28(){
		engine.Drag (Lever, false);
		StartCoroutine(EndGame(3f));
	}

	/// <summary>
	/// LeverTime to LeverTime4 differ only in which follow-up step they call.
	/// </summary>
	public IEnumerator LeverTime(float time){
		yield return new WaitForSeconds (time);
		Set5 ();
	}

	public IEnumerator LeverTime2(float time){
		yield return new WaitForSeconds (time);
		Set13 ();
	}

	public IEnumerator LeverTime3(float time){
		yield return new WaitForSeconds (time);
		Set19 ();
	}

	public IEnumerator LeverTime4(float time){
		yield return new WaitForSeconds (time);
		Set27 ();
	}

	/// <summary>
	/// Shows the object named "explode" by setting its CanvasGroup alpha to full.
	/// </summary>
	public IEnumerator EndGame(float time){
		yield return new WaitForSeconds (time);
		GameObject Game = GameObject.Find ("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1;
		tray.GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Records the positions of the six net markers for each tyre, so the lever effect is placed at
	/// a fixed spot per hit.
	/// </summary>
	void Main(){
		
		netPos = new Vector3[] {net1.transform.position, net2.transform.position, net3.transform.position, net4.transform.position, net5.transform.position, net6.transform.position};

		netPos2 = new Vector3[] {net21.transform.position, net22.transform.position, net23.transform.position, net24.transform.position, net25.transform.position, net26.transform.position};

	}

}
