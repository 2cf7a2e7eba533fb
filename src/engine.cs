using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class engine : MonoBehaviour 
{


//Engine function to make object transparent 0, or 1
public static void Visible(Transform GameObj, bool mode)
{
	// Needs a CanvasGroup on the object; alpha alone leaves it clickable and blocking touches.
	if(mode) GameObj.GetComponent<CanvasGroup>().alpha=1;
	else GameObj.GetComponent<CanvasGroup>().alpha=0;
}


//Engine function allows or disallows touch through of a GUI object

public static void Drag(Transform GameObj, bool mode)
{
	if(mode) GameObj.GetComponent<CanvasGroup>().blocksRaycasts = true;
	else GameObj.GetComponent<CanvasGroup>().blocksRaycasts = false;

}


//Enables all touch aspects of the gui object

public static void Enable(Transform GameObj, bool mode)
{
	
	// Sets alpha, interactable and blocksRaycasts together, so a hidden element also stops taking
	// touches.
	if(mode){
	GameObj.GetComponent<CanvasGroup>().alpha=1;
	GameObj.GetComponent<CanvasGroup>().interactable = true;
	GameObj.GetComponent<CanvasGroup>().blocksRaycasts = true;}
	else{
	GameObj.GetComponent<CanvasGroup>().alpha=0;
	GameObj.GetComponent<CanvasGroup>().interactable = false;
	GameObj.GetComponent<CanvasGroup>().blocksRaycasts = false;}

}

//Engine function to change the looks of an image

public static void changeSprite(Transform GameObj, Sprite img)
{
GameObj.GetComponent<Image>().sprite=img;
}



//Engine function to call an animation state
public static void Animate(Animator GameObj, string state)
{

	GameObj.GetComponent<Animator>().Play(state);

}




//Swaps the arrows
public static void swapArrow(Transform GameObj, Transform GameObj2){

// Both objects need a CanvasGroup; only alpha changes, so the hidden arrow can still catch
// touches.
GameObj.GetComponent<CanvasGroup>().alpha=0;
GameObj2.GetComponent<CanvasGroup>().alpha=1;

}





/// <summary>
/// Returns 1 when the rectangles overlap and 0 otherwise; rectangles that only touch along an edge
/// count as no hit.
/// </summary>
public static int checkHit(Transform Coll, Transform Coll2)
{

	
		var width = Coll.GetComponent<RectTransform>().rect.width;
		var height = Coll.GetComponent<RectTransform>().rect.height;
		var posx = Coll.transform.position.x;
		var posy = Coll.transform.position.y;
		
	
		var width2 = Coll2.GetComponent<RectTransform>().rect.width;
		var height2 = Coll2.GetComponent<RectTransform>().rect.height;
		var posx2 = Coll2.transform.position.x;
		var posy2 = Coll2.transform.position.y;
	
	
	
	//make sure the positions/rectangles actually overlap
	
	if(! (posx >= posx2 + width2 || posx + width <= posx2 || posy >= posy2 + height2 || height + posy <= posy2) )
		{
		return 1;
		}
	
	
	return 0; 

}

public void Main()
{



}

}
