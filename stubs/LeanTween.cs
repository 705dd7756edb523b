// Stand-in for LeanTween: the tweens that the scripts start really run. Every frame each one
// advances by Time.deltaTime, sets its value (or calls its onUpdate) and calls onComplete at its end.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Only these two ease types exist here, unlike LeanTween, which has many more; any ease other than
/// easeInOutElastic runs linear.
/// </summary>
public enum LeanTweenType { linear, easeInOutElastic }

public class LTDescr {
	internal GameObject owner;
	internal float time, delay, passed;
	internal LeanTweenType ease;
	//	when the delay is over: reads the start and gives how to set the value at a ratio
	internal Func<Action<float>> begin;
	internal Action<float> set;
	internal Action<object> onUpdate;
	internal Action onComplete;

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnUpdate(Action<float> onUpdate) { this.onUpdate = v => onUpdate((float)v); return this; }
	public LTDescr setOnUpdate(Action<Vector2> onUpdate) { this.onUpdate = v => onUpdate((Vector2)v); return this; }
	public LTDescr setOnUpdate(Action<Vector3> onUpdate) { this.onUpdate = v => onUpdate((Vector3)v); return this; }
	public LTDescr setOnUpdate(Action<Color> onUpdate) { this.onUpdate = v => onUpdate((Color)v); return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
}

public static class LeanTween {
	static List<LTDescr> tweens = new List<LTDescr>();
	static bool ticking;

	public static LTDescr scaleX(GameObject gameObject, float to, float time) {
		Transform t = gameObject.transform;
		return Tween(gameObject, time, () => t.localScale, v => t.localScale = v, from => new Vector3(to, from.y, from.z));
	}
	public static LTDescr scaleY(GameObject gameObject, float to, float time) {
		Transform t = gameObject.transform;
		return Tween(gameObject, time, () => t.localScale, v => t.localScale = v, from => new Vector3(from.x, to, from.z));
	}
	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) {
		Transform t = gameObject.transform;
		return Tween(gameObject, time, () => t.localPosition, v => t.localPosition = v, from => to);
	}
	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) {
		return Tween(rectTrans.gameObject, time, () => rectTrans.anchoredPosition, v => rectTrans.anchoredPosition = v, from => to);
	}
	public static LTDescr rotateAround(RectTransform rectTrans, Vector3 axis, float add, float time) {
		return Tween(rectTrans.gameObject, time, () => rectTrans.localEulerAngles, v => rectTrans.localEulerAngles = v, from => from + axis * add);
	}
	public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time) {
		return Tween(rectTrans.gameObject, time, () => rectTrans.localScale, v => rectTrans.localScale = v, from => to);
	}
	public static LTDescr value(GameObject gameObject, float from, float to, float time) {
		return Value(gameObject, time, r => from + (to - from) * r);
	}
	public static LTDescr value(GameObject gameObject, Vector2 from, Vector2 to, float time) {
		return Value(gameObject, time, r => from + (to - from) * r);
	}
	public static LTDescr value(GameObject gameObject, Vector3 from, Vector3 to, float time) {
		return Value(gameObject, time, r => from + (to - from) * r);
	}
	public static LTDescr value(GameObject gameObject, Color from, Color to, float time) {
		return Value(gameObject, time, r => new Color(from.r + (to.r - from.r) * r, from.g + (to.g - from.g) * r, from.b + (to.b - from.b) * r, from.a + (to.a - from.a) * r));
	}

	static LTDescr Tween(GameObject owner, float time, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end) {
		return Add(new LTDescr { owner = owner, time = time, begin = () => {
			Vector3 from = get(), to = end(from);
			return r => set(from + (to - from) * r);
		} });
	}
	static LTDescr Value(GameObject owner, float time, Func<float, object> at) {
		LTDescr d = new LTDescr { owner = owner, time = time };
		d.begin = () => r => d.onUpdate?.Invoke(at(r));
		return Add(d);
	}
	static LTDescr Add(LTDescr d) {
		if (!ticking) Ticker.Every(Advance);
		ticking = true;
		tweens.Add(d);
		return d;
	}

	//	a tween whose object is destroyed is dropped
	static void Advance() {
		foreach (LTDescr d in tweens.ToList()) {
			d.passed += Time.deltaTime;
			if (d.owner == null) tweens.Remove(d);
			if (d.owner == null || d.passed < d.delay) continue;
			d.set ??= d.begin();
			float r = Math.Min(1, (d.passed - d.delay) / d.time);
			d.set(d.ease == LeanTweenType.easeInOutElastic ? Elastic(r) : r);
			if (r < 1) continue;
			tweens.Remove(d);
			d.onComplete?.Invoke();
		}
	}

	static float Elastic(float t) {
		if (t <= 0 || t >= 1) return t;
		double wave = Math.Sin((20 * t - 11.125) * 2 * Math.PI / 4.5);
		return (float)(t < 0.5 ? -Math.Pow(2, 20 * t - 10) * wave / 2 : Math.Pow(2, 10 - 20 * t) * wave / 2 + 1);
	}
}
