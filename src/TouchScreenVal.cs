using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One screen region of the touch controls.
/// </summary>
public class TouchScreenVal {
	Rect rect;
	Dictionary<int, Vector2> began = new Dictionary<int, Vector2>();
	Vector3 lastMouse;

	public TouchScreenVal (Rect rect) {
		this.rect = rect;
	}

	// True on the frame a touch begins inside the region.
	public bool OnTouchPress () {
		foreach (Touch touch in Input.touches)
			if (touch.phase == TouchPhase.Began && rect.Contains(touch.position))
				return true;
		return false;
	}

	// How far touches inside the region moved this frame, and with mouse the held left button too.
	public Vector2 OnDragDirection (bool mouse) {
		Vector2 drag = Vector2.zero;
		foreach (Touch touch in Input.touches)
			if (rect.Contains(touch.position))
				drag += touch.deltaPosition;
		return drag + MouseDrag(mouse);
	}

	// From where a held touch began to where it is now, at most 1 long.
	public Vector2 OnTouchDirection (bool mouse) {
		Vector2 direction = Vector2.zero;
		foreach (Touch touch in Input.touches) {
			if (!rect.Contains(touch.position))
				continue;
			if (touch.phase == TouchPhase.Began)
				began[touch.fingerId] = touch.position;
			else if (began.ContainsKey(touch.fingerId))
				direction = touch.position - began[touch.fingerId];
		}
		return Vector2.ClampMagnitude(direction + MouseDrag(mouse), 1);
	}

	Vector2 MouseDrag (bool mouse) {
		Vector2 moved = Input.mousePosition - lastMouse;
		lastMouse = Input.mousePosition;
		if (mouse && Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0) && rect.Contains(Input.mousePosition))
			return moved;
		return Vector2.zero;
	}
}
