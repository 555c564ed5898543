/*
 * Drives the player's guns. Awake gathers the Gun children, leaves only the first active and
 * stores the child camera's field of view. Shoot spends a round, casts a ray from that camera and
 * scores a hit on a collider named head or bodyHits against its parent enemy. The zoom methods
 * divide the stored view by the zoom level.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's guns: shooting, reloading, zooming and switching.
/// </summary>
public class GunHanddle : MonoBehaviour {
	Gun[] guns;
	int current;
	Camera cam;
	float normalView;
	bool zoomed;
	int zoomLevel;
	// Body hits taken by each enemy; 2 means killed.
	Dictionary<GameObject, int> hits = new Dictionary<GameObject, int>();

	void Awake () {
		guns = GetComponentsInChildren<Gun>(true);
		for (int i = 0; i < guns.Length; i++)
			guns[i].gameObject.SetActive(i == 0);
		SelectGun.Guncount = guns.Length;
		cam = GetComponentInChildren<Camera>();
		normalView = cam.fieldOfView;
		zoomLevel = guns[0].minZoom;
	}

	public void Shoot () {
		Gun gun = guns[current];
		if (gun.bullets <= 0) {
			print("Magazine empty");
			return;
		}
		gun.bullets--;
		RaycastHit hit;
		if (!Physics.Raycast(cam.transform.position, cam.transform.forward, out hit) || (hit.collider.name != "head" && hit.collider.name != "bodyHits")) {
			print("Shot hit " + (hit.collider ? hit.collider.name : "nothing"));
			return;
		}
		GameObject enemy = hit.transform.parent.gameObject;
		// A head shot sets the count to 2 and a body hit adds 1; once the count is 2, later shots
		// only print.
		int taken = hits.ContainsKey(enemy) ? hits[enemy] : 0;
		if (taken >= 2) {
			print("Shot hit " + enemy.name + ", already dead");
		} else if (hit.collider.name == "head") {
			hits[enemy] = 2;
			levelComplete.headShot++;
			print("Head shot: " + enemy.name + " killed");
			hit.collider.SendMessageUpwards("dieChar");
		} else {
			hits[enemy] = taken + 1;
			print("Body hit: " + enemy.name + (taken == 0 ? " hurt" : " killed"));
			hit.collider.SendMessageUpwards(taken == 0 ? "hurtChar" : "dieChar");
		}
	}

	public void Reload () {
		guns[current].bullets = guns[current].magazine;
	}

	public void Zoom () {
		zoomed = !zoomed;
		// A view of 60 at zoom level 4 gives 15.
		cam.fieldOfView = zoomed ? normalView / zoomLevel : normalView;
		FPSInputController.hideZoomer = zoomed;
	}

	public bool ZoomState () {
		return zoomed;
	}

	// Positive steps zoom closer, within the gun's range.
	public void ZoomAdjust (int steps) {
		zoomLevel = Mathf.Clamp(zoomLevel + steps, guns[current].minZoom, guns[current].maxZoom);
		if (zoomed)
			cam.fieldOfView = normalView / zoomLevel;
	}

	public void SwitchGun () {
		guns[current].gameObject.SetActive(false);
		current = (current + 1) % guns.Length;
		guns[current].gameObject.SetActive(true);
		// Zoom is turned off before the switch completes, and ZoomAdjust(0) clamps the kept level
		// into the new gun's range, so a level of 8 becomes 4 for a gun whose maxZoom is 4.
		if (zoomed)
			Zoom();
		ZoomAdjust(0);
	}
}
