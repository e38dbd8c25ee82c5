/*
 * Swipes step the UICamera between targets, and taps on objects whose name contains "Panel" get a
 * punch scale animation. Right swipes, including both right diagonals, go to the next target and
 * left swipes to the previous one; up and down swipes do nothing.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour 
{
	public FingerGestures.SwipeDirection SwipeDirection;
	public UICamera3D UICamera;
	public float PunchDistance = 3.0f;
	public float PunchTime = 1.0f;

	void OnSwipe(SwipeGesture gesture)
	{
		SwipeDirection = gesture.Direction;
		MoveCamera();
	}

	void MoveCamera()
	{
		switch (SwipeDirection)
		{
		case FingerGestures.SwipeDirection.Right:
		case FingerGestures.SwipeDirection.UpperRightDiagonal:
		case FingerGestures.SwipeDirection.LowerRightDiagonal:
			UICamera.MoveToNextTarget();
			break;
		case FingerGestures.SwipeDirection.Left:
		case FingerGestures.SwipeDirection.UpperLeftDiagonal:
		case FingerGestures.SwipeDirection.LowerLeftDiagonal:
			UICamera.MoveToPreviousTarget();
			break;
		}
	}

	void OnTap(TapGesture gesture)
	{
		// Skipping objects that are already tweening keeps punches from stacking. Each axis tween
		// sets the whole scale back to one when it completes.
		if (gesture.Selection != null && gesture.Selection.name.Contains("Panel") && !LeanTween.isTweening(gesture.Selection))
		{
			LeanTween.scaleX(gesture.Selection, gesture.Selection.transform.localScale.x * -PunchDistance, PunchTime)
				.setEase(LeanTweenType.punch)
				.setOnComplete(() =>
				{
					gesture.Selection.transform.localScale = Vector3.one;
				});

			LeanTween.scaleY(gesture.Selection, gesture.Selection.transform.localScale.y * -PunchDistance, PunchTime)
				.setEase(LeanTweenType.punch)
				.setOnComplete(() =>
				{
					gesture.Selection.transform.localScale = Vector3.one;
				});
		}
	}
}
