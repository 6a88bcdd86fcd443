using UnityEngine;

/// <summary>
/// The pointer as a touch: mouse button i stands for touch i.
/// </summary>
public class Utility
{
	public static TouchPhase getTouched_Phase2D(int i)
	{
		if (Input.GetMouseButtonDown(i))
			return TouchPhase.Began;
		if (Input.GetMouseButtonUp(i))
			return TouchPhase.Ended;
		if (Input.GetMouseButton(i))
			return TouchPhase.Moved;
		return TouchPhase.Canceled;
	}

	public static bool isClicked_2D(Collider2D col)
	{
		return col.OverlapPoint(getPositionVector2());
	}

	public static Vector2 getPositionVector2()
	{
		return Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
}
