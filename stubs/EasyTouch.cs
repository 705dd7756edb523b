// Stand-in for EasyTouch: placed in a level, it turns pointer drags into swipes. The touch screen
// itself is the device: the host moves the pointer through Input.
using UnityEngine;

public class Gesture {
	public EasyTouch.SwipeDirection swipe;
}

public class EasyTouch : MonoBehaviour {
	public enum SwipeDirection { None, Left, Right, Up, Down }
	public delegate void SwipeHandler(Gesture gesture);
	public static event SwipeHandler On_Swipe;
	public static event SwipeHandler On_SwipeEnd;

	//	pixels the pointer must move before a drag is a swipe
	const float threshold = 10;
	Vector3 start;
	bool swiping;

	void Update() {
		if (Input.GetMouseButtonDown(0)) start = Input.mousePosition;
		if (Input.GetMouseButton(0)) {
			Vector3 d = Input.mousePosition - start;
			if (System.Math.Max(System.Math.Abs(d.x), System.Math.Abs(d.y)) <= threshold) return;
			swiping = true;
			SwipeDirection main = System.Math.Abs(d.x) > System.Math.Abs(d.y)
				? (d.x > 0 ? SwipeDirection.Right : SwipeDirection.Left)
				: (d.y > 0 ? SwipeDirection.Up : SwipeDirection.Down);
			On_Swipe?.Invoke(new Gesture { swipe = main });
		} else if (swiping) {
			swiping = false;
			On_SwipeEnd?.Invoke(new Gesture());
		}
	}
}
