/*
 * Makes a UI element follow the pointer while dragged and, on release, return to where the drag
 * began unless its rectangle overlaps the target Coll.
 */
using UnityEngine;

public class SwipeObject : MonoBehaviour {
	public Vector3 Pos1;

	public void OnDrag()
	{
		float dragX =  Input.mousePosition.x;
		transform.position=new Vector3(dragX,transform.position.y,transform.position.z);
		float dragY =  Input.mousePosition.y;
		transform.position=new Vector3(transform.position.x,dragY, transform.position.z);
	}

	public void onDragEnd(Transform Coll)
	{

		// Coll's size and position
		float width = Coll.GetComponent<RectTransform>().rect.width;
		float height = Coll.GetComponent<RectTransform>().rect.height;
		float posx = Coll.transform.position.x;
		float posy = Coll.transform.position.y;
		// this object's size and position
		float width2 = GetComponent<RectTransform>().rect.width;
		float height2 = GetComponent<RectTransform>().rect.height;
		float posx2 = transform.position.x;
		float posy2 = transform.position.y;
			// Rectangle test that treats each position as one corner with rect size as extent;
			// edges that only touch count as no overlap. For example, Coll at x 100 with width 50
			// spans 100 to 150, and this element at x 160 gives 150 <= 160, so it snaps back to
			// Pos1.
			if(posx>= posx2+ width2||
				posx +width<= posx2||
				posy>=posy2+ height2||
				height +posy<=posy2){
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
		Pos1 = transform.position;
	}
}
