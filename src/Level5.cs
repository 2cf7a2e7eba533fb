/*
 * Runs a feeding sequence in which the player drags a bucket onto the chick, then three feed bags
 * in order onto their hens, with bcount (0 to 2) indexing each per-bag array. Each hit starts an
 * animation and a coroutine whose wait hands control to the next Set stage, and after the third
 * bag Set4 starts EndGame, which reveals the "explode" object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Level5 : MonoBehaviour
{
	public Transform Arrow1;
	public Transform Arrow2;
	public Transform Arrow3;
	public Transform Arrow4;
	public Transform[] Arrows;
	public Transform Bucket;
	public Vector3 bucketPos;
	public Sprite bucketEmpty;
	public Transform chick;
	public Transform chickEx;
	public Animator chick_ani;
	public Transform chickHit;
	public Transform water;
	public Animator water_ani;
	public Transform[] bags;
	public Vector3[] bagPos;
	public Sprite bagEmpty;
	public int bcount;
	public Transform[] hit;

	public Animator[] feed_anim;
	public Transform[] feed_obj;
	public Transform[] hen2;
	public Animator[] hen_ani;
	public Transform[] hen;
	/// <summary>
	/// Indexed by bcount, so bags, bagPos, hit, Arrows, feed_obj, feed_anim, hen and hen2 also need
	/// three entries.
	/// </summary>
	public string[] anitxt = new string[] { "eating", "eating2", "eating3" };
	public virtual void Start()
	{
		Set1();
		for (int x = 0; x < 3; x++)
		{
			bagPos[x] = bags[x].transform.position;
		}
	}
	public virtual void Set1()
	{
		bucketPos = Bucket.transform.position;
		engine.Drag(Bucket, true);
	}
	public virtual void BucketDrag()
	{
		engine.swapArrow(Arrow1, Arrow2);
		Arrow1.GetComponent<AudioSource>().Play();
	}
	public virtual void BucketDrop()
	{
		int isHit = engine.checkHit(Bucket, chickHit);
		if (isHit == 1)
		{
			engine.Drag(Bucket, false);
			engine.Visible(Bucket, false);
			Bucket.transform.position = bucketPos;
			// The bucket gets its empty sprite while hidden, so it reappears empty in Set2.
			engine.changeSprite(Bucket, bucketEmpty);
			engine.Visible(Arrow2, true);
			engine.Visible(water, true);
			engine.Animate(water_ani, ("drop"));
			Bucket.GetComponent<AudioSource>().Play();
			StartCoroutine(water_anim(2.917f));
		}
		else
		{
			Bucket.transform.position = bucketPos;
		}
	}
	public virtual IEnumerator water_anim(float time)
	{
		yield return new WaitForSeconds(time);
		// Stops the bucket sound begun on the drop before the chick starts drinking.
		Bucket.GetComponent<AudioSource>().Stop();
		Set2();
	}
	public virtual void Set2()
	{
		engine.Visible(Bucket, true);
		engine.Visible(chickEx, false);
		engine.Visible(water, false);
		engine.Animate(chick_ani, ("drink"));
		engine.swapArrow(Arrow2, Arrow3);
		engine.Drag(bags[bcount], true);
	}
	public virtual void bagDrag()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		// The first two bags take their guide arrow from Arrow3 and the third from Arrow4,
		// matching the swap Set3 makes when bcount advances.
		if (bcount <= 1)
		{
			engine.swapArrow(Arrow3, Arrows[bcount]);
		}
		else
		{
			engine.swapArrow(Arrow4, Arrows[bcount]);
		}
	}
	public virtual void bagDrop()
	{
		int isHit = engine.checkHit(bags[bcount], hit[bcount]);
		if (isHit == 1)
		{
			Arrow3.GetComponent<AudioSource>().Play();
			engine.Drag(bags[bcount], false);
			bags[bcount].transform.position = bagPos[bcount];
			// The bag turns empty while hidden; Set3 shows it again at its home spot.
			engine.changeSprite(bags[bcount], bagEmpty);
			engine.Visible(bags[bcount], false);
			engine.Visible(Arrows[bcount], false);
			engine.Visible(feed_obj[bcount], true);
			engine.Animate(feed_anim[bcount], ("feed"));
			StartCoroutine(feed_ani(1.889f));
		}
		else
		{
			bags[bcount].transform.position = bagPos[bcount];
		}
	}
	public virtual IEnumerator feed_ani(float time)
	{
		yield return new WaitForSeconds(time);
		Set3();
	}
	public virtual void Set3()
	{
		engine.Visible(bags[bcount], true);
		engine.Visible(hen2[bcount], true);
		engine.Visible(hen[bcount], false);
		engine.Animate(hen_ani[bcount], anitxt[bcount]);
		// After bag 0, bcount becomes 1 and Arrow3 guides bag 1; after bag 1 it becomes 2 and
		// Arrow4 guides the last bag; at 2 the level ends.
		if (bcount != 2)
		{
			bcount++;
			if (bcount <= 1)
			{
				engine.swapArrow(Arrow2, Arrow3);
			}
			else
			{
				engine.swapArrow(Arrow2, Arrow4);
			}
			engine.Drag(bags[bcount], true);
		}
		else
		{
			Set4();
		}
	}
	public virtual void Set4()
	{
		StartCoroutine(EndGame(3f));
	}
	public virtual IEnumerator EndGame(float time)
	{
		yield return new WaitForSeconds(time);
		GameObject Game = GameObject.Find("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1f;
		Arrow2.GetComponent<AudioSource>().Play();
	}
	public virtual void Main()
	{
	}
}
