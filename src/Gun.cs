using UnityEngine;

/// <summary>
/// One of the player's guns, a child of the player: its magazine and zoom range.
/// </summary>
public class Gun : MonoBehaviour {
	public int magazine = 5;
	public int bullets = 5;
	public int minZoom = 2;
	public int maxZoom = 8;
}
