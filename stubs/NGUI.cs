// Stand-in for NGUI's UISprite (its sprite's name, a plain value) and TweenRotation, which turns
// its transform from `from` to `to` over `duration` seconds while enabled. Nothing is drawn.
using UnityEngine;

public class UISprite : Component {
	public string spriteName;
}

public class TweenRotation : MonoBehaviour {
	public Vector3 from, to;
	public float duration = 1;
	float factor;
	bool playing;

	public void PlayForward() { playing = true; }
	void Update() {
		if (!playing) return;
		factor = System.Math.Min(1, factor + Time.deltaTime / duration);
		transform.localEulerAngles = from + (to - from) * factor;
	}
}
