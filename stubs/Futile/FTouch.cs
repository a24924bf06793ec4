// Working replacement of the Futile 2D framework's members that the game calls: FTouch (where a touch is, in stage
// points) and the touchable interfaces of the nodes that take touches (Futile.Update dispatches them).
using UnityEngine;

public class FTouch
{
	public Vector2 position; // stage points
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
