/*
 * Plays each level to its end: the level script is loaded, its handlers are called in the order
 * the scene's buttons and triggers would call them, with Play.Drag between a pick-up and a drop,
 * and game time is let run before Play.Ended is checked. Wrong targets are tried along the way
 * where a level sends a piece back.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Each level played from the scene that LoadLevel builds to its end.</summary>
public class LevelTests
{
	/// <summary>
	/// Each round checks the round counter, the well's full picture and the tub animation "fill"
	/// plus the round; the level ends only in the last three seconds.
	/// </summary>
	[Fact]
	public void Level1_ThreeRoundsFillTheTub()
	{
		var level = Play.Load<Level1>();
		for (int round = 1; round <= 3; round++)
		{
			Assert.Equal(round, level.round);
			level.Set1();
			level.Set2();
			level.Set3();
			Play.Wait(1.042f);
			level.Set5();
			Play.Wait(1.042f);
			Assert.Same(level.wellFull, Play.Picture(level.well));
			level.Set7();
			level.Set8();
			Assert.Equal("fill" + round, level.tub_anim.state);
			Play.Wait(3.375f);
		}
		Assert.False(Play.Ended);
		Play.Wait(3f);
		Assert.True(Play.Ended);
	}

	[Fact]
	public void Level2_BothFieldsHarvestedAndTheTruckLoaded()
	{
		var level = Play.Load<Level2>();
		level.Set1();
		Play.Wait(1.9f + 0.5f);
		Assert.Equal(2, level.paddyCount);
		level.Set1();
		level.Set5();
		Play.Wait(1.9f);
		for (int bundle = 0; bundle < 6; bundle++)
			level.SetGrouping(bundle);

		// Dropped on the Truck piece itself, bag 0 stays where it was dragged.
		Play.Drag(level.padBag[0], level.Truck);
		level.Set9();
		Assert.Equal(level.Truck.position, level.padBag[0].position);

		// Take and drop handlers pair by index: bag i uses take[i], then drop[i].
		Action[] take = { level.Set8a, level.Set10a, level.Set12a, level.Set14a, level.Set16a, level.Set18a };
		Action[] drop = { level.Set9, level.Set11, level.Set13, level.Set15, level.Set17, level.Set19 };
		for (int bag = 0; bag < 6; bag++)
		{
			take[bag]();
			Play.Drag(level.padBag[bag], level.truck_hit);
			drop[bag]();
		}
		Assert.Same(level.loads[5], Play.Picture(level.load));
		level.Set19ab();
		Play.Wait(20f);
		Assert.True(Play.Ended);
	}

	[Fact]
	public void Level3_TruckDrivesInIsLoadedAndLeaves()
	{
		var level = Play.Load<Level3>();
		Play.Wait(12f);
		// After twelve seconds the truck stands at TPos's x and shows its empty picture.
		Assert.Equal(level.TPos.transform.position.x, level.truck.transform.position.x);
		Assert.Same(level.truckEmpty, Play.Picture(level.truck_Obj));

		// Dropped on Arrow1 instead of bagHit, the bag goes back to its start.
		var start = level.bags[0].position;
		level.Set1a();
		Play.Drag(level.bags[0], level.Arrow1);
		level.Set2();
		Assert.Equal(start, level.bags[0].position);

		Action[] take = { level.Set1a, level.Set2a, level.Set3a, level.Set4a, level.Set5a, level.Set6a };
		Action[] drop = { level.Set2, level.Set3, level.Set4, level.Set5, level.Set6, level.Set7 };
		for (int bag = 0; bag < 6; bag++)
		{
			take[bag]();
			Play.Drag(level.bags[bag], level.bagHit);
			drop[bag]();
		}
		Assert.Same(level.loads[5], Play.Picture(level.load));
		level.Set8();
		Play.Wait(4f + 3f);
		Assert.True(Play.Ended);
	}

	[Fact]
	public void Level4_CarrotsSownGrownAndGathered()
	{
		// Three passes over the six holes (dig, sow, water), then the seed pack is hidden, the sun
		// rises, the carrots grow and eighteen carrots fill the basket.
		var level = Play.Load<Level4>();
		for (int hole = 0; hole < 6; hole++)
		{
			level.shovelDrag();
			Play.Drag(level.Shovel, level.groundHit[hole]);
			level.shovelDrop();
			Play.Wait(1.25f);
		}
		for (int hole = 0; hole < 6; hole++)
		{
			level.SeedDrag();
			Play.Drag(level.Seed, level.groundHit[hole]);
			level.SeedDrop();
			Play.Wait(3.083f);
		}
		for (int hole = 0; hole < 6; hole++)
		{
			level.WaterDrag();
			Play.Drag(level.Water, level.groundHit[hole]);
			level.WaterDrop();
			Play.Wait(1.1f);
		}
		Play.Wait(3f);
		Assert.Equal(0, level.Seeds.GetComponent<CanvasGroup>().alpha);
		Assert.Equal("sunrise", level.sun_ani.state);
		Play.Wait(3f + 3 * 3f + 3f);
		Assert.Same(level.carrots[3], Play.Picture(level.Carrot));
		for (int carrot = 0; carrot < 18; carrot++)
		{
			level.CarrotDrag();
			Play.Drag(level.Fruits[carrot], level.basketHit);
			level.CarrotDrop();
		}
		Assert.Same(level.BasFull[17], Play.Picture(level.Basket));
		Play.Wait(3f);
		Assert.True(Play.Ended);
	}

	[Fact]
	public void Level5_ChickWateredAndHensFed()
	{
		// Once watered, the chick plays "drink" and the bucket stops blocking raycasts; each bag i
		// dropped on hit[i] plays anitxt[i] on hen i.
		var level = Play.Load<Level5>();
		level.BucketDrag();
		Play.Drag(level.Bucket, level.chickHit);
		level.BucketDrop();
		Play.Wait(2.917f);
		Assert.Equal("drink", level.chick_ani.state);
		Assert.False(level.Bucket.GetComponent<CanvasGroup>().blocksRaycasts);
		for (int bag = 0; bag < 3; bag++)
		{
			level.bagDrag();
			Play.Drag(level.bags[bag], level.hit[bag]);
			level.bagDrop();
			Play.Wait(1.889f);
			Assert.Equal(level.anitxt[bag], level.hen_ani[bag].state);
		}
		Play.Wait(3f);
		Assert.True(Play.Ended);
	}

	[Fact]
	public void Level6_FourTreesCutAndStacked()
	{
		var level = Play.Load<Level6>();
		for (int tree = 0; tree < 4; tree++)
		{
			// Each tree after the first starts with Set7.
			if (tree > 0)
				level.Set7();
			level.axeDrag();
			Play.Drag(level.axe, level.treeHit);
			level.axeDrop();
			Play.Wait(3.3f + 2f);
			// The cut top ends 200 units left of startPos and the standing tree is hidden.
			Assert.Equal(level.startPos.x - 200, level.treeTop.transform.position.x);
			Assert.Equal(0, level.treeStart.GetComponent<CanvasGroup>().alpha);
			level.Set2a();
			Play.Drag(level.treeMid, level.woodHit);
			level.Set3();
			level.Set4a();
			Play.Drag(level.treeEnd, level.woodHit);
			level.Set5();
		}
		Assert.Same(level.woods[7], Play.Picture(level.woodStack));
		Play.Wait(3f);
		Assert.True(Play.Ended);
	}

	[Fact]
	public void Level7_BothTyresPumpedChangedAndPumped()
	{
		var level = Play.Load<Level7>();
		// Six pumps of the lever onto the given tyre's hit target, with a wait after each.
		Action<Transform> pump = hit =>
		{
			for (int pumps = 0; pumps < 6; pumps++)
			{
				level.Set2();
				Play.Drag(level.Lever, hit);
				level.Set3();
				Play.Wait(2.25f);
			}
		};
		// Stage runs from 1 to 4 through big tyre pumped, changed, pumped, then small tyre pumped
		// and changed.
		Assert.Equal(1, level.Stage);
		pump(level.Tyre_big_hit);
		Assert.Equal(level.net6.position, level.lvr_obj.position);
		level.Set7();
		Play.Drag(level.LTyre, level.wtyre_hit1);
		level.Set8();
		level.Set9b();
		Play.Drag(level.newL, level.Tyre_big_hit);
		level.Set10();
		Assert.Equal(2, level.Stage);
		pump(level.Tyre_big_hit);
		Assert.Equal(3, level.Stage);
		pump(level.Tyre_small_hit);
		level.Set21();
		Play.Drag(level.LTyre2, level.wtyre_hit2);
		level.Set22();
		level.Set23b();
		Play.Drag(level.newS, level.Tyre_small_hit);
		level.Set24();
		Assert.Equal(4, level.Stage);
		pump(level.Tyre_small_hit);
		Assert.Same(level.BTyre2[13], Play.Picture(level.LTyre2));
		Play.Wait(3f);
		Assert.True(Play.Ended);
	}

	[Fact]
	public void Level8_FourRailsNailedAndHammered()
	{
		var level = Play.Load<Level8>();
		var nailStart = level.Nail1.position;
		// A nail dragged to rail 2's target before rail 1 is done returns to its start.
		level.Set1a();
		Play.Drag(level.Drail2, level.rail1_hit);
		level.Set2();
		level.Set3a();
		Play.Drag(level.Nail1, level.rail2_hit);
		level.Set4();
		Assert.Equal(nailStart, level.Nail1.position);

		var hits = new[] { level.rail1_hit, level.rail2_hit, level.rail3_hit, level.rail4_hit };
		var pieces = new[] { level.Drail2, level.Nail1, level.Nail2, level.Drail1, level.Nail3, level.Nail4,
			level.Drail3, level.Nail5, level.Nail6, level.Drail4, level.Nail7, level.Nail8 };
		Action[] take = { level.Set1a, level.Set3a, level.Set5a, level.Set11a, level.Set13a, level.Set15a,
			level.Set21a, level.Set23a, level.Set25a, level.Set31a, level.Set33a, level.Set35a };
		Action[] drop = { level.Set2, level.Set4, level.Set6, level.Set12, level.Set14, level.Set16,
			level.Set22, level.Set24, level.Set26, level.Set32, level.Set34, level.Set36 };
		for (int rail = 0; rail < 4; rail++)
		{
			// Rail r takes steps 3r to 3r+2, e.g. rail 2 takes Drail3, Nail5 and Nail6; rail 0
			// starts at step 1, since step 0 was played above.
			for (int step = rail == 0 ? 1 : rail * 3; step < rail * 3 + 3; step++)
			{
				take[step]();
				Play.Drag(pieces[step], hits[rail]);
				drop[step]();
			}
			level.hammerMove();
			Play.Drag(level.Hammer, hits[rail]);
			level.hammerDrop();
			Play.Wait(3.375f);
		}
		foreach (var rail in new[] { level.Rail1, level.Rail2, level.Rail3, level.Rail4 })
			Assert.Same(level.Rails[3], Play.Picture(rail));
		Play.Wait(3f);
		Assert.True(Play.Ended);
	}

	[Fact]
	public void Level9_NinePumpkinsFillTheBasket()
	{
		var level = Play.Load<Level9>();
		for (int pumpkin = 0; pumpkin < 9; pumpkin++)
		{
			Assert.Same(level.pumpkin[pumpkin], Play.Picture(level.basket));
			// Player.Add makes a new piece named after the pumpkin carrying a dragObject, fills
			// its public fields and runs Awake; the pointer is put on the basket before OnDrag and
			// onDragEnd.
			var piece = (dragObject)Player.Add(typeof(dragObject), "pumpkin" + pumpkin);
			Input.mousePosition = level.basket.position;
			piece.OnDrag();
			piece.onDragEnd(level.basket);
			// One frame after each drop lets the level react before the next picture check.
			Player.Frame();
		}
		// fruit is static, so it is read from the class.
		Assert.Equal(9, Level9.fruit);
		Play.Wait(3f);
		Assert.True(Play.Ended);

		((MuteSound)Player.Add(typeof(MuteSound), "Sound")).reStart();
		// After reStart and 3.1 seconds the count is back to 0 and the level no longer reads as
		// ended.
		Play.Wait(3.1f);
		Assert.Equal(0, Level9.fruit);
		Assert.False(Play.Ended);
	}

	[Fact]
	public void Level10_PigletsFedThenThePigEats()
	{
		var level = Play.Load<Level10>();
		// A piglet dropped on the Tub instead of pigHit returns and is not counted.
		var start = level.baby[0].position;
		level.babyDrag();
		Play.Drag(level.baby[0], level.Tub);
		level.babyDrop();
		Assert.Equal(start, level.baby[0].position);
		Assert.Equal(0, level.babyCount);

		for (int piglet = 0; piglet < 6; piglet++)
		{
			level.babyDrag();
			Play.Drag(level.baby[piglet], level.pigHit);
			level.babyDrop();
		}
		level.bowlDrag();
		Play.Drag(level.Tub, level.bowlHit);
		level.bowlDrop();
		Assert.Equal("eating", level.pig_ani.state);
		Play.Wait(3f);
		Assert.True(Play.Ended);
	}

	[Fact]
	public void Level11_TenEggsInTheBasket()
	{
		var level = Play.Load<Level11>();
		// An egg dropped on the Basket rather than eggHit returns and is not counted.
		var start = level.Eggs[0].position;
		Play.Drag(level.Eggs[0], level.Basket);
		level.addEgg(0);
		Assert.Equal(start, level.Eggs[0].position);
		Assert.Equal(0, level.ecount);

		for (int egg = 0; egg < 10; egg++)
		{
			level.Drag();
			Play.Drag(level.Eggs[egg], level.eggHit);
			level.addEgg(egg);
		}
		Assert.Same(level.eggSprite[9], Play.Picture(level.Basket));
		// The end comes between 2.9 and 3 seconds after the tenth egg.
		Play.Wait(2.9f);
		Assert.False(Play.Ended);
		Play.Wait(0.1f);
		Assert.True(Play.Ended);
	}

	[Fact]
	public void Level12_EndsOnlyWhenBothBasketsAreFull()
	{
		var level = Play.Load<Level12>();
		for (int mango = 0; mango < 8; mango++)
		{
			level.Drag();
			Play.Drag(level.Mango[mango], level.Hit1);
			level.addMango(mango);
		}
		// Full mango basket alone does not end the level.
		Play.Wait(3f);
		Assert.False(Play.Ended);
		for (int jack = 0; jack < 4; jack++)
		{
			level.Drag();
			Play.Drag(level.Jack[jack], level.Hit2);
			level.addJack(jack);
		}
		Assert.Same(level.mangos[8], Play.Picture(level.Basket1));
		Assert.Same(level.jacks[4], Play.Picture(level.Basket2));
		Play.Wait(3f);
		Assert.True(Play.Ended);
	}
}
