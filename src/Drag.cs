/*
 * Lets the user drag this object with the mouse, hiding the cursor while the button is held and
 * raising down, move and up events for any subscribers.
 */
using System;
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]
public class Drag : MonoBehaviour {

	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action  ActionUpEvent;

	private Vector3 screenPoint;
	private Vector3 offset;

	void OnMouseDown()
	{
		// Stores the offset from the pointer's world point to the object at press time;
		// OnMouseDrag adds it back so the grabbed spot stays under the pointer instead of snapping
		// to the object's origin.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = false;
		if (ActionDownEvent != null) 
		{
			ActionDownEvent ();
		}
	}

	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;
		if (ActionMoveEvent != null) 
		{
			ActionMoveEvent ();
		}
	}

	void OnMouseUp()
	{
		Cursor.visible = true;
		if (ActionUpEvent != null) 
		{
			ActionUpEvent ();
		}
	}
}
