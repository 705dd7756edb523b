// Stand-in for Master Audio. There is no sound device here: it logs each sound played or stopped
// and keeps the set of sounds playing, so that a run shows what would be heard.
using System.Collections.Generic;
using UnityEngine;

public static class MasterAudio {
	public static HashSet<string> playing = new HashSet<string>();
	public static void PlaySound(string soundName) {
		playing.Add(soundName);
		Debug.Log("sound: " + soundName);
	}
	public static void StopAllOfSound(string soundName) {
		if (playing.Remove(soundName)) Debug.Log("sound stopped: " + soundName);
	}
}
