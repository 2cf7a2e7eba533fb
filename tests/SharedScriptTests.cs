using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Sound, music, scene changes, the exit panel and dragging, in the scenes the stand-in loads.</summary>
public class SharedScriptTests
{
	[Fact]
	public void MuteSound_TogglesAllSoundAndItsIconFollowsTheVolume()
	{
		Application.LoadLevel("Level1");
		var sound = (MuteSound)Player.Add(typeof(MuteSound), "Sound");
		try
		{
			// The first call mutes to 0 with icon SpSwap[0], and the second call restores 0.8
			// rather than 1 with icon SpSwap[1].
			sound.muteALL();
			Assert.Equal(0, AudioListener.volume);
			Assert.Same(sound.SpSwap[0], sound.GetComponent<Image>().sprite);
			sound.muteALL();
			Assert.Equal(0.8f, AudioListener.volume);
			Assert.Same(sound.SpSwap[1], sound.GetComponent<Image>().sprite);
			// Setting the volume directly and then running a frame shows the icon follows the
			// volume itself, not only muteALL calls.
			AudioListener.volume = 0;
			Player.Frame();
			Assert.Same(sound.SpSwap[0], sound.GetComponent<Image>().sprite);
		}
		finally
		{
			// The listener volume is global, so it is reset for later tests.
			AudioListener.volume = 1;
		}
	}

	[Fact]
	public void BgMusic_OnlyOneSurvivesSceneLoadsAndMuteBGStopsIt()
	{
		Application.LoadLevel("MainMenu");
		var music = Player.Add(typeof(bgMusic), "Music", "Music").gameObject;
		try
		{
			// After LoadLevelSelect a second bgMusic is added; one frame later only the first
			// object still has the Music tag, so the original survived the load and the duplicate
			// was removed.
			music.GetComponent<AudioSource>().Play();
			Application.LoadLevel("LevelSelect");
			Player.Add(typeof(bgMusic), "Music", "Music");
			Player.Frame();
			Assert.Equal(new[] { music }, GameObject.FindGameObjectsWithTag("Music"));
			((MuteSound)Player.Add(typeof(MuteSound), "Sound")).MuteBG();
			Assert.False(music.GetComponent<AudioSource>().isPlaying);
		}
		finally
		{
			// The music object outlives scene loads, so the test removes it itself.
			Object.Destroy(music);
		}
	}

	[Fact]
	public void SceneChanges_LoadTheirScenesAfterTheirDelays()
	{
		var level = Play.Load<Level11>();
		Play.Drag(level.Eggs[0], level.eggHit);
		// This raises ecount; after reStart the fresh Manager reads 0, which shows the scene
		// really reloaded.
		level.addEgg(0);
		((MuteSound)Player.Add(typeof(MuteSound), "Sound")).reStart();
		Play.Wait(0.1f);
		var again = GameObject.Find("Manager").GetComponent<Level11>();
		Assert.NotSame(level, again);
		Assert.Equal(0, again.ecount);
		Assert.Equal("Level11", Application.loadedLevelName);

		((MuteSound)Player.Add(typeof(MuteSound), "Sound")).backToLevels();
		Play.Wait(0.1f);
		// backToLevels lands on build index 1 and backToMain on index 0, each within 0.1 s.
		Assert.Equal(1, Application.loadedLevel);
		((MuteSound)Player.Add(typeof(MuteSound), "Sound")).backToMain();
		Play.Wait(0.1f);
		Assert.Equal(0, Application.loadedLevel);

		((SwitchScene)Player.Add(typeof(SwitchScene), "Menu")).LoadLevel("Level3");
		// Still MainMenu at 0.2 s but Level3 by 0.3 s, so SwitchScene's delay falls between the
		// two.
		Play.Wait(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Play.Wait(0.1f);
		Assert.Equal("Level3", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Manager").GetComponent<Level3>());
	}

	[Fact]
	public void ExitPanel_EscapeShowsItQuitPanelHidesItExitAppQuits()
	{
		Application.LoadLevel("MainMenu");
		var exit = (ExitPanel)Player.Add(typeof(ExitPanel), "Exit");
		var panel = exit.Panel.GetComponent<CanvasGroup>();
		exit.QuitPanel();
		Assert.Equal((0f, false, false), (panel.alpha, panel.interactable, panel.blocksRaycasts));
		Input.PressKey(KeyCode.Escape);
		Player.Frame();
		Assert.Equal((1f, true, true), (panel.alpha, panel.interactable, panel.blocksRaycasts));
		exit.QuitPanel();
		Assert.Equal((0f, false, false), (panel.alpha, panel.interactable, panel.blocksRaycasts));
		// A later frame without Escape leaves the panel hidden.
		Player.Frame();
		Assert.Equal(0f, panel.alpha);

		bool quit = false;
		System.Action quitting = () => quit = true;
		// The handler records that ExitApp raised quitting; it is removed again because the event
		// is global.
		Application.quitting += quitting;
		exit.ExitApp();
		Application.quitting -= quitting;
		Assert.True(quit);
	}

	[Fact]
	public void DragObject_FollowsThePointerAndParksOnAHit()
	{
		Application.LoadLevel("Level3");
		var fruit = (dragObject)Player.Add(typeof(dragObject), "fruit");
		var basket = Player.Add(typeof(dragObject), "basket").transform;
		fruit.transform.position = new Vector3(0, 0, 5);
		// The pointer's z of 9 is ignored: the piece keeps its own z of 5.
		Input.mousePosition = new Vector3(basket.position.x + 300, basket.position.y, 9);
		fruit.OnDrag();
		Assert.Equal(new Vector3(basket.position.x + 300, basket.position.y, 5), fruit.transform.position);

		var output = new StringWriter();
		var console = System.Console.Out;
		// Console output is captured to read the miss message, since a pointer 300 units right of
		// the basket does not hit it.
		System.Console.SetOut(output);
		fruit.onDragEnd(basket);
		System.Console.SetOut(console);
		Assert.Equal("Not Colliding", output.ToString().Trim());
		Assert.Equal(new Vector3(basket.position.x + 300, basket.position.y, 5), fruit.transform.position);

		// Level9.fruit is static, so it is cleared first; a hit parks the piece at (-999, -999,
		// 0).
		Level9.fruit = 0;
		Input.mousePosition = basket.position;
		fruit.OnDrag();
		fruit.onDragEnd(basket);
		Assert.Equal(new Vector3(-999, -999, 0), fruit.transform.position);
		Assert.Equal(0, Level9.fruit);
	}

	[Fact]
	public void SwipeObject_AMissGoesBackWhereTheDragBeganAndAHitStays()
	{
		Application.LoadLevel("Level8");
		var nail = (SwipeObject)Player.Add(typeof(SwipeObject), "nail");
		var rail = Player.Add(typeof(SwipeObject), "rail").transform;
		var start = nail.transform.position;
		nail.StartDrag();
		// 100 units right of the rail misses, sending the nail back to where StartDrag found it;
		// at (+50, +50) it hits and stays.
		Input.mousePosition = new Vector3(rail.position.x + 100, rail.position.y, 0);
		nail.OnDrag();
		nail.onDragEnd(rail);
		Assert.Equal(start, nail.transform.position);

		nail.StartDrag();
		Input.mousePosition = new Vector3(rail.position.x + 50, rail.position.y + 50, 0);
		nail.OnDrag();
		nail.onDragEnd(rail);
		Assert.Equal(Input.mousePosition, nail.transform.position);
	}

	[Fact]
	public void CheckHit_OverlapIsAHitTouchingAlongAnEdgeIsNot()
	{
		Application.LoadLevel("Level11");
		var one = GameObject.Find("Basket").transform;
		var other = GameObject.Find("eggHit").transform;
		// A 99-unit offset on both axes overlaps, while exactly 100 on one axis only touches and
		// returns 0.
		other.position = new Vector3(one.position.x + 99, one.position.y - 99, 0);
		Assert.Equal(1, engine.checkHit(one, other));
		other.position = new Vector3(one.position.x + 100, one.position.y, 0);
		Assert.Equal(0, engine.checkHit(one, other));
		other.position = new Vector3(one.position.x, one.position.y - 100, 0);
		Assert.Equal(0, engine.checkHit(one, other));
	}
}
