/*
 * While PM.StoreDrag is set, lets a single touch drag a "Draggable" object vertically. Whenever
 * ScrollMenu leaves the band between UpperBound and LowerBound, or store dragging is off, it pulls
 * ScrollMenu toward a default bound.
 */
using UnityEngine;

public class ScrollStore : MonoBehaviour {
	public Camera Cam;
	public Transform UpperBound;
	public Transform LowerBound;
	public Transform DefaultUpperBound;
	public Transform DefaultLowerBound;
	public Transform ScrollMenu;
	public PauseMenu PM;
	
	float dist;
	bool dragging = false;
	Vector3 offset;
	Transform toDrag;
	
	// Update is called once per frame
	void Update () {
			if(PM.StoreDrag)
			{
				// Zero touches, or more than one, cancel any drag and skip the rest of the frame,
				// including the bound correction.
				if (Input.touchCount != 1)
				{
					dragging = false;
					return;
				}
				
				Vector3 v3;
				
				Touch touch = Input.touches[0];	
				Vector3 pos = touch.position;
				
				if (touch.phase == TouchPhase.Began)
				{
					RaycastHit hit;
					Ray ray = Cam.ScreenPointToRay(pos);
					if (Physics.Raycast(ray, out hit) && hit.collider.tag == "Draggable")
					{	
						toDrag = hit.transform;
						// Keeps the object's depth from the camera so that ScreenToWorldPoint maps
						// onto the same plane. The offset remembers the grab point so the object
						// does not jump under the finger.
						dist = hit.transform.position.z - Cam.transform.position.z;
						v3 = new Vector3(toDrag.transform.position.x, pos.y, dist);
						v3 = Cam.ScreenToWorldPoint(v3);
						offset = toDrag.position - v3;
						dragging = true;
					}
				}
				
				if (dragging && touch.phase == TouchPhase.Moved)
				{
					// Moves the object only while it is strictly between the bounds. Once outside,
					// it stays put until the touch ends.
					if(toDrag.transform.position.y < UpperBound.position.y)
					if(toDrag.transform.position.y > LowerBound.position.y)
					{
						v3 = new Vector3(toDrag.transform.position.x, pos.y, dist);
						v3 = Cam.ScreenToWorldPoint(v3);
						toDrag.position = v3 + offset;
					}
				}
				// ScrollMenu crossing either bound ends the drag, just as releasing the touch
				// does.
				if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended
				    || ScrollMenu.position.y > UpperBound.position.y ||
				    ScrollMenu.position.y < LowerBound.position.y){
					if (dragging)
					{
						dragging = false;
					}
				}
				
				// Above the upper bound, the menu is pulled toward DefaultLowerBound's y; below
				// the lower bound, toward DefaultUpperBound's y. The Lerp factor uses unscaled
				// time, so timeScale does not affect it.
				if(ScrollMenu.position.y > UpperBound.position.y)
					ScrollMenu.position = Vector3.Lerp(ScrollMenu.position, new Vector3(ScrollMenu.position.x,DefaultLowerBound.position.y,ScrollMenu.position.z),Time.unscaledTime * 0.2f);
				    
				if(ScrollMenu.position.y < LowerBound.position.y)
					ScrollMenu.position = Vector3.Lerp(ScrollMenu.position, new Vector3(ScrollMenu.position.x,DefaultUpperBound.position.y,ScrollMenu.position.z),Time.unscaledTime * 0.2f);
				    
			}
			
			if(!PM.StoreDrag)
				ScrollMenu.position = Vector3.Lerp(ScrollMenu.position, new Vector3(ScrollMenu.position.x,DefaultUpperBound.position.y,ScrollMenu.position.z),Time.unscaledTime*0.01f);
	}
}
