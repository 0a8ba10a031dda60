// Stand-in for the FingerGestures touch plug-in, written for this project from its callers: each
// scene holds one. It reads Input and raises OnTap for a touch that ends where it began, and
// OnFingerSwipe for one that moved.
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public enum SwipeDirection { Right, Left, Up, Down }

	public delegate void TapEventHandler(Vector2 fingerPos, int tapCount);
	public delegate void SwipeEventHandler(int fingerIndex, Vector2 startPos, SwipeDirection direction, float velocity);

	public static event TapEventHandler OnTap;
	public static event SwipeEventHandler OnFingerSwipe;

	Vector2 startPos;
	float startTime;

	void Update()
	{
		if (Input.touchCount == 0) return;
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began)
		{
			startPos = touch.position;
			startTime = Time.time;
		}
		if (touch.phase != TouchPhase.Ended) return;
		Vector2 move = touch.position - startPos;
		if (Mathf.Abs(move.x) < 1 && Mathf.Abs(move.y) < 1)
		{
			if (OnTap != null) OnTap(touch.position, 1);
			return;
		}
		SwipeDirection direction;
		if (Mathf.Abs(move.x) > Mathf.Abs(move.y)) direction = move.x > 0 ? SwipeDirection.Right : SwipeDirection.Left;
		else direction = move.y > 0 ? SwipeDirection.Up : SwipeDirection.Down;
		float seconds = Time.time - startTime;
		float distance = (float)System.Math.Sqrt(move.x * move.x + move.y * move.y);
		if (OnFingerSwipe != null) OnFingerSwipe(touch.fingerId, startPos, direction, seconds > 0 ? distance / seconds : 0);
	}
}
