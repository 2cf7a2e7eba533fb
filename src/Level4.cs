/*
 * Runs a six-spot planting sequence and then a carrot harvest. The player drags a shovel, then a
 * seed, then a water can onto the same six groundHit targets in turn. Each stage has its own
 * 1-based counter (gcount, scount, wcount) that indexes the per-spot arrays. After a hit, a
 * coroutine waits, then either re-arms the same tool or, once the counter reaches 7, calls the
 * next Set stage. Set5 to Set7 chain a seed fade, sunrise, carrot growth and sunset through iTween
 * callbacks and coroutines, and Set8/Set9 harvest 18 carrots into the basket before EndGame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Level4 : MonoBehaviour
{
	public Transform Arrow1;
	public Transform Arrow2;
	public Transform Arrow3;
	public Transform Arrow4;
	public Transform[] Arrows;
	public Transform[] carArrow;

	public Transform Shovel;
	public Animator[] shovel_ani;
	public Transform[] shovel_obj;
	/// <summary>
	/// Indexed by gcount - 1, so spot 1 plays "slide" and spot 6 plays "slide6"; six entries are
	/// needed for the shovel stage to reach gcount 7.
	/// </summary>
	public string[] sh_ani_slide = new string[] { "slide", "slide2", "slide3", "slide4", "slide5", "slide6" };
	public Transform[] groundHit;
	public Vector3 shovelPos;
	/// <summary>
	/// 1-based number of the next spot to dig, running from 1 to 7, where 7 means all six spots are
	/// done; scount and wcount do the same for the seed and water stages.
	/// </summary>
	public int gcount = 1;

	public int scount = 1;

	public int wcount = 1;

	public Transform Seed;
	public Vector3 seedPos;
	public Animator[] seed_ani;
	public Transform[] seed_obj;
	public Transform Water;
	public Vector3 waterPos;
	public Animator[] water_ani;
	public Transform[] water_obj;
	public GameObject Seeds;
	public GameObject Manager;

	public Transform Sun;
	public Animator sun_ani;
	public Transform Carrot;
	public Transform carrot_snd;
	public Sprite[] carrots;
	/// <summary>
	/// Set7 increments this before indexing carrots, so starting from 0 it shows carrots[1] through
	/// carrots[3].
	/// </summary>
	public int carcount;

	public Transform allCarrot;
	public Transform basketHit;
	/// <summary>
	/// Index of the carrot now being harvested; it reaches 18 after the last drop.
	/// </summary>
	public int fruit;
	public Transform[] Fruits;
	public Sprite[] fullCarrot;
	/// <summary>
	/// Filled in Start for every Fruits index, so it must be at least as long as Fruits.
	/// </summary>
	public Vector3[] carrotPos;

	public Transform Basket;
	public Sprite[] BasFull;

	public virtual void Start()
	{
		shovelPos = Shovel.transform.position;
		seedPos = Seed.transform.position;
		waterPos = Water.transform.position;
		for (int x = 0; x < Fruits.Length; x++)
		{
			carrotPos[x] = Fruits[x].transform.position;
		}
		Set1();
	}
	public virtual void Set1()
	{
		engine.Drag(Shovel, true);
	}
	public virtual void Set2()
	{
	}
	public virtual void shovelDrag()
	{
		if (gcount != 7)
		{
			// Moves the guide arrow to the current spot's arrow; at gcount 7 no spot remains, so
			// nothing is swapped.
			engine.swapArrow(Arrow1, Arrows[gcount - 1]);
			Arrow1.GetComponent<AudioSource>().Play();
		}
	}
	public virtual void shovelDrop()
	{
		// Only a checkHit result of 1 counts as a hit. Example: with gcount 2 it tests
		// groundHit[1], shows shovel_obj[1], plays "slide2" and advances gcount to 3.
		int isHit = engine.checkHit(Shovel, groundHit[gcount - 1]);
		if (isHit == 1)
		{
			engine.Drag(Shovel, false);
			engine.Visible(Shovel, false);
			Shovel.transform.position = shovelPos;
			engine.Visible(shovel_obj[gcount - 1], true);
			engine.Animate(shovel_ani[gcount - 1], sh_ani_slide[gcount - 1]);
			engine.Visible(Arrows[gcount - 1], false);
			gcount++;
			Shovel.GetComponent<AudioSource>().Play();
			// The 1.25 s wait lets the dig play before Shovel_anim re-arms the shovel or hands
			// over to Set3.
			StartCoroutine(Shovel_anim(1.25f));
		}
		else
		{
			Shovel.transform.position = shovelPos;
		}
	}
	public virtual void Set3()
	{
		engine.Visible(Shovel, true);
		engine.Visible(Arrow2, true);
		engine.Drag(Seed, true);
	}
	public virtual void SeedDrag()
	{
		if (scount != 7)
		{
			engine.swapArrow(Arrow2, Arrows[scount - 1]);
			// Arrow1's AudioSource serves as the drag sound for the seed and water stages as well.
			Arrow1.GetComponent<AudioSource>().Play();
		}
	}
	public virtual void SeedDrop()
	{
		int isHit = engine.checkHit(Seed, groundHit[scount - 1]);
		if (isHit == 1)
		{
			engine.Drag(Seed, false);
			engine.Visible(Seed, false);
			Seed.transform.position = seedPos;
			engine.Visible(seed_obj[scount - 1], true);
			engine.Animate(seed_ani[scount - 1], ("seeding"));
			engine.Visible(Arrows[scount - 1], false);
			scount++;
			StartCoroutine(Seed_anim(3.083f));
		}
		else
		{
			Seed.transform.position = seedPos;
		}
	}
	public virtual void Set4()
	{
		engine.Visible(Seed, true);
		engine.Visible(Arrow3, true);
		engine.Drag(Water, true);
	}
	public virtual void WaterDrag()
	{
		if (wcount != 7)
		{
			engine.swapArrow(Arrow3, Arrows[wcount - 1]);
			Arrow1.GetComponent<AudioSource>().Play();
		}
	}
	public virtual void WaterDrop()
	{
		int isHit = engine.checkHit(Water, groundHit[wcount - 1]);
		if (isHit == 1)
		{
			engine.Drag(Water, false);
			engine.Visible(Water, false);
			Water.transform.position = waterPos;
			engine.Visible(water_obj[wcount - 1], true);
			engine.Animate(water_ani[wcount - 1], ("spray"));
			Water.GetComponent<AudioSource>().Play();
			engine.Visible(Arrows[wcount - 1], false);
			wcount++;
			StartCoroutine(Water_anim(1.1f));
		}
		else
		{
			Water.transform.position = waterPos;
		}
	}
	public virtual void Set5()
	{
		engine.Visible(Water, true);
		// wcount is 7 here, so this hides water_obj[5], the spray of the last spot, which
		// Water_anim skips on its final pass.
		engine.Visible(water_obj[wcount - 2], false);
		// iTween drives a value from 1 to 0 over 3 s, calling setAlpha on Manager each update and
		// Set6 on Manager when done, so Manager must hold this component for the sequence to
		// continue.
		Hashtable hash = new Boo.Lang.Hash();
		hash.Add("from", 1f);
		hash.Add("to", 0f);
		hash.Add("time", 3f);
		hash.Add("easetype", "linear");
		hash.Add("onupdate", "setAlpha");
		hash.Add("onupdatetarget", Manager);
		hash.Add("onComplete", "Set6");
		hash.Add("onCompleteTarget", Manager);
		iTween.ValueTo(Seeds, hash);
	}
	public virtual void setAlpha(float alp)
	{
		Seeds.GetComponent<CanvasGroup>().alpha = alp;
	}
	public virtual void Set6()
	{
		engine.Animate(sun_ani, "sunrise");
		Arrow2.GetComponent<AudioSource>().Play();
		StartCoroutine(sunrise_anim(3f));
	}
	public virtual void Set7()
	{
		// Reached from sunrise_anim and then from growing, 3 s apart. From carcount 0 the calls
		// show carrots[1], [2] and [3]; the fourth call finds 3 and starts the sunset, which leads
		// to Set8.
		if (carcount != 3)
		{
			carcount++;
			engine.Visible(Carrot, true);
			engine.Visible(carrot_snd, true);
			engine.changeSprite(Carrot, carrots[carcount]);
			StartCoroutine(growing(3f));
		}
		else
		{
			engine.Animate(sun_ani, "sunset");
			StartCoroutine(sunset_anim(3f));
		}
	}
	public virtual void Set8()
	{
		engine.Visible(allCarrot, true);
		engine.Drag(allCarrot, true);
		engine.Visible(Carrot, false);
		// Only Fruits[fruit] is made draggable, so carrots are harvested strictly in array order.
		engine.Drag(Fruits[fruit], true);
		engine.Visible(carArrow[fruit], true);
	}
	public virtual void CarrotDrag()
	{
		engine.changeSprite(Fruits[fruit], fullCarrot[1]);
		engine.swapArrow(carArrow[fruit], Arrow4);
		Arrow1.GetComponent<AudioSource>().Play();
	}
	public virtual void CarrotDrop()
	{
		int isHit = engine.checkHit(Fruits[fruit], basketHit);
		if (isHit == 1)
		{
			Arrow2.GetComponent<AudioSource>().Play();
			engine.Drag(Fruits[fruit], false);
			// The carrot is parked far off screen, and the basket sprite steps through BasFull[0]
			// to BasFull[17] as each carrot lands.
			Fruits[fruit].transform.position = new Vector3(-999, -999, 0);
			engine.changeSprite(Basket, BasFull[fruit]);
			engine.Visible(Arrow4, false);
			fruit++;
			Set9();
		}
		else
		{
			engine.changeSprite(Fruits[fruit], fullCarrot[0]);
			Fruits[fruit].transform.position = carrotPos[fruit];
		}
	}
	public virtual void Set9()
	{
		// After the 18th drop fruit is 18 and EndGame runs, so Fruits, carArrow and BasFull need
		// at least 18 entries.
		if (fruit != 18)
		{
			engine.Drag(Fruits[fruit], true);
			engine.Visible(carArrow[fruit], true);
		}
		else
		{
			StartCoroutine(EndGame(3f));
		}
	}
	public virtual IEnumerator EndGame(float time)
	{
		yield return new WaitForSeconds(time);
		// Requires an active object named "explode" with a CanvasGroup; setting its alpha to 1
		// reveals it.
		GameObject Game = GameObject.Find("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1f;
		Arrow3.GetComponent<AudioSource>().Play();
	}
	public virtual IEnumerator sunrise_anim(float time)
	{
		yield return new WaitForSeconds(time);
		Set7();
	}
	public virtual IEnumerator sunset_anim(float time)
	{
		yield return new WaitForSeconds(time);
		Set8();
	}
	public virtual IEnumerator growing(float time)
	{
		yield return new WaitForSeconds(time);
		Set7();
	}
	public virtual IEnumerator Shovel_anim(float time)
	{
		yield return new WaitForSeconds(time);
		// gcount was already incremented in shovelDrop, so 7 here means the sixth spot was just
		// dug.
		if (gcount != 7)
		{
			engine.Visible(Shovel, true);
			engine.Visible(Arrow1, true);
			engine.Drag(Shovel, true);
		}
		else
		{
			Set3();
		}
	}
	public virtual IEnumerator Seed_anim(float time)
	{
		yield return new WaitForSeconds( time);
		if (scount != 7)
		{
			engine.Visible(Seed, true);
			engine.Visible(Arrow2, true);
			engine.Drag(Seed, true);
		}
		else
		{
			Set4();
		}
	}
	public virtual IEnumerator Water_anim(float time)
	{
		yield return new WaitForSeconds(time);
		if (wcount != 7)
		{
			// wcount has already advanced, so wcount - 2 is the spot just watered; after spot 1,
			// wcount is 2 and water_obj[0] is hidden.
			engine.Visible(water_obj[wcount - 2], false);
			engine.Visible(Water, true);
			engine.Visible(Arrow3, true);
			engine.Drag(Water, true);
		}
		else
		{
			Set5();
		}
	}
	public virtual void Main()
	{
	}
}
