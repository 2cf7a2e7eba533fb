/*
 * Shows the basket with the pumpkin sprite for the static fruit count, which Start resets to 0 and
 * other code can raise; once fruit reaches 9, Update starts EndGame each frame.
 */
using UnityEngine;
using System.Collections;

public class Level9 : MonoBehaviour {
	
	[System.NonSerialized]
	public static int fruit;
	
	public Sprite[] pumpkin;
	public Transform basket;
	
	// Use this for initialization
	public void Start () {
		fruit = 0;
	}
	
	// Update is called once per frame
	public void Update () {
		if (fruit < 9)
			addBasket();
		else
			StartCoroutine(EndGame(3f));
	}
	
	public void addBasket(){
		// fruit indexes pumpkin directly, so entries 0 through 8 must exist.
		engine.changeSprite(basket,pumpkin[fruit]);
	}
	
	public IEnumerator EndGame(float time)
	{
		yield return new WaitForSeconds (time);
		GameObject Game = GameObject.Find("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1;
	}
}
