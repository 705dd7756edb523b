// Stand-in for the Android helper that hides the phone's navigation bar, which this machine does
// not have: it logs the call.
using UnityEngine;

public static class DisableSystemUI {
	public static void DisableNavUI() { Debug.Log("navigation bar hidden"); }
}
