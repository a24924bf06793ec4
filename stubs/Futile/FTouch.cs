// Working replacement of the Futile 2D framework's members that the game calls: FTouch and the touchable
// interfaces (Futile.Update dispatches the touches); rendering is a plain stand-in: nothing is drawn.
using UnityEngine;

public class FTouch
{
	public Vector2 position; // stage points
	public int fingerId;
	public TouchPhase phase;
}

public interface FCapturedTouchableInterface { }

public interface FSingleTouchableInterface : FCapturedTouchableInterface
{
	bool HandleSingleTouchBegan(FTouch touch);
	void HandleSingleTouchMoved(FTouch touch);
	void HandleSingleTouchEnded(FTouch touch);
	void HandleSingleTouchCanceled(FTouch touch);
}

public interface FSmartTouchableInterface : FCapturedTouchableInterface
{
	bool HandleSmartTouchBegan(int touchIndex, FTouch touch);
	void HandleSmartTouchMoved(int touchIndex, FTouch touch);
	void HandleSmartTouchEnded(int touchIndex, FTouch touch);
	void HandleSmartTouchCanceled(int touchIndex, FTouch touch);
}
