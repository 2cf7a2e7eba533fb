using UnityEngine;

public class SwipeObject : MonoBehaviour {
	public Vector3 Pos1;

	public void OnDrag()
	{
		// Sets x and then y from the pointer, using screen pixels as the world position; this
		// matches only on a screen space canvas.
		float dragX =  Input.mousePosition.x;
		transform.position=new Vector3(dragX,transform.position.y,transform.position.z);
		float dragY =  Input.mousePosition.y;
		transform.position=new Vector3(transform.position.x,dragY, transform.position.z);
	}

	public void onDragEnd(Transform Coll)
	{

		// cr width and height
		float cr2x = Coll.GetComponent<RectTransform>().rect.width;
		float cr2y = Coll.GetComponent<RectTransform>().rect.height;
		float c2X = Coll.transform.position.x;
		float c2Y = Coll.transform.position.y;
		// nail width and height
		float nail2x = GetComponent<RectTransform>().rect.width;
		float nail2y = GetComponent<RectTransform>().rect.height;
		float n2X = transform.position.x;
		float n2Y = transform.position.y;
			// Axis-aligned overlap test with position taken as the lower-left corner. For example,
			// Coll at x=100 and width 50 against this object at x=140 overlaps, because 100 <
			// 140+w and 150 > 140.
			if(c2X>= n2X+ nail2x||
				c2X +cr2x<= n2X||
				c2Y>=n2Y+ nail2y||
				cr2y +c2Y<=n2Y){
				transform.position = Pos1;
			}
			else
			{
			}
		if(Application.loadedLevelName=="Level7"){
		}
	}
	public void StartDrag()
	{
		// Records where the drag began.
		Pos1 = transform.position;
	}
}
