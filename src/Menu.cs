/*
 * Holds only a shared flag, frommenu, with no behaviour.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	public static bool frommenu;
}
