using UnityEngine;

/// <summary>
/// Reports the swipe that ended this frame. The press position is kept on button down; on button
/// up the longer axis of the movement gives the direction, once it passes f_minSwipeDistance.
/// LEFT means the finger moved left.
/// </summary>
public class MiniGestureRecognizer : MonoBehaviour
{
	public static MiniGestureRecognizer _instance;

	[SerializeField] private float f_minSwipeDistance = 50f;
	private Vector3 v3_pressPosition;

	void Awake()
	{
		_instance = this;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			v3_pressPosition = Input.mousePosition;
		}
	}

	//Reads only this frame's input, so every call within a frame gives the same answer
	public CustomEnums.SwipedDirection GetSwipeDirection()
	{
		if (!Input.GetMouseButtonUp(0))
		{
			return CustomEnums.SwipedDirection.NONE;
		}

		Vector3 _move = Input.mousePosition - v3_pressPosition;
		if (Mathf.Abs(_move.x) >= Mathf.Abs(_move.y))
		{
			if (Mathf.Abs(_move.x) < f_minSwipeDistance)
			{
				return CustomEnums.SwipedDirection.NONE;
			}
			return _move.x < 0 ? CustomEnums.SwipedDirection.LEFT : CustomEnums.SwipedDirection.RIGHT;
		}

		if (Mathf.Abs(_move.y) < f_minSwipeDistance)
		{
			return CustomEnums.SwipedDirection.NONE;
		}
		return _move.y < 0 ? CustomEnums.SwipedDirection.DOWN : CustomEnums.SwipedDirection.UP;
	}
}
