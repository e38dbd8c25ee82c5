// Stand-in for the gesture library (FingerGestures): the gesture events the scripts receive.
using UnityEngine;

public class FingerGestures
{
	public enum SwipeDirection { Right, Left, Up, Down, UpperLeftDiagonal, UpperRightDiagonal, LowerRightDiagonal, LowerLeftDiagonal }
}

public enum ContinuousGesturePhase { Started, Updated, Ended }

public struct ScreenRaycastData
{
	public RaycastHit Hit3D;
}

public class TapGesture
{
	public GameObject Selection;
	public Vector2 Position;
	public ScreenRaycastData Raycast;
}

public class SwipeGesture
{
	public FingerGestures.SwipeDirection Direction;
}

public class PinchGesture
{
	public ContinuousGesturePhase Phase;
	public float Delta;
}
