using UnityEngine;

/// <summary>
/// Added to Bg beside FinalScene once the burger is finished: each mouse press bites the burger
/// where it was pressed.
/// </summary>
public class EatScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			GetComponent<FinalScene> ().AddMask (point.x, point.y);
		}
	}
}
