// Part of the stand-ins, not of any library: a hidden object, kept across level loads, that calls
// the stand-ins back every frame (tweens advance, ads answer on a later frame).
using System;
using UnityEngine;

class Ticker : MonoBehaviour {
	static GameObject holder;
	static event Action tick;

	public static void Every(Action action) {
		if (holder == null) {
			holder = new GameObject("Ticker");
			holder.AddComponent<Ticker>();
			UnityEngine.Object.DontDestroyOnLoad(holder);
		}
		tick += action;
	}
	//	once, on a frame after this one
	public static void Later(Action action) {
		float asked = Time.time;
		Action once = null;
		once = () => {
			if (Time.time <= asked) return;
			tick -= once;
			action();
		};
		Every(once);
	}
	void Update() { tick?.Invoke(); }
}
