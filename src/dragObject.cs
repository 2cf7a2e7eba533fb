using UnityEngine;

[System.Serializable]
public class dragObject : MonoBehaviour 
{
//Moves Object
public void OnDrag(){
		// The item follows the pointer in x and y only, keeping its own z so its depth on the
		// canvas does not change.
		var posx = Input.mousePosition.x;
		Vector3 pos = transform.position;
		pos.x = posx;
		transform.position = pos;
		
		var posy = Input.mousePosition.y;
		pos = transform.position;
		pos.y = posy;
		transform.position = pos;
	}
	
	
	
	
//Script gets called after the drag is done, checks if the object dragged into one of the trays
public void onDragEnd(Transform Coll){	
	

		// Overlap uses the transform position as one corner and the rect size, so the result is
		// only right when both pivots match and sizes share position units.
		var width = Coll.GetComponent<RectTransform>().rect.width;
		var height = Coll.GetComponent<RectTransform>().rect.height;
		var posx = Coll.transform.position.x;
		var posy = Coll.transform.position.y;
		
	
		var width2 = GetComponent<RectTransform>().rect.width;
		var height2 = GetComponent<RectTransform>().rect.height;
		var posx2 = transform.position.x;
		var posy2 = transform.position.y;
	
	
	
	//make sure the positions/rectangles actually overlap
	
	if(! (posx >= posx2 + width2 || posx + width <= posx2 || posy >= posy2 + height2 || height + posy <= posy2) )
		{
		
	//Move the object to somewhere offcame (temporarily disapear)
		transform.position = new Vector3(-999, -999, 0);
		
		
		// Only Level9 counts drops; any other level just hides the item.
		if(Application.loadedLevelName == "Level9")// Level for counting apples
		Level9.fruit+=1;
		
	}
	
	else{print ("Not Colliding");}
	
	
	

	
	}
public void Main(){}
}
