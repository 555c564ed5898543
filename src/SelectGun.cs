using UnityEngine;

public class SelectGun : MonoBehaviour {
	// The number of guns the player has in the level.
	public static int Guncount;
}
