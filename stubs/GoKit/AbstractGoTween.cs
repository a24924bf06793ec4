// Working replacement of the GoKit tween library's members that the game calls: what tweens and chains share.
// A tween runs while it is in Go's list (Go.Update drives it) or while the chain holding it runs. It keeps its own
// time, so removing it from Go's list and adding it back later continues where it was.
using System;
using UnityEngine;

public abstract class AbstractGoTween
{
	internal bool inGo;               // in Go's list of live tweens
	internal bool isComplete;         // ran to its end
	internal GoTweenChain parentChain; // the chain that drives it, if any
	internal GoUpdateType updateType = GoUpdateType.Update;
	internal Action<AbstractGoTween> onCompleteHandler;

	internal AbstractGoTween() { }

	// true (the default): a finished tween leaves Go's list; false: it stays there, finished
	public bool autoRemoveOnComplete { get; set; } = true;

	public void setOnCompleteHandler(Action<AbstractGoTween> onComplete)
	{
		onCompleteHandler = onComplete;
	}

	// puts it into Go's list if needed; a finished tween starts again from its beginning
	public void play()
	{
		if (isComplete) rewind();
		Go.addTween(this);
	}

	// jumps to that time (counted after the tween's own delay when skipDelay) and plays from there
	public void goToAndPlay(float time, bool skipDelay = true)
	{
		rewind();
		if (skipDelay) skipOwnDelay();
		Go.addTween(this);
		if (time > 0f) advance(time);
	}

	// moves the tween on by dt seconds of its own time; returns the time left over once it has finished
	// (at once or in this step), or -1 while it still runs
	internal abstract double advance(double dt);

	// back to the beginning of its time; start values already read are kept
	internal abstract void rewind();

	internal virtual void skipOwnDelay() { }

	internal abstract bool hasTarget(object target);

	// false once a handler removed or killed the tween (or the chain that drives it) during an advance
	internal bool isStillDriven
	{
		get
		{
			AbstractGoTween root = this;
			while (root.parentChain != null) root = root.parentChain;
			return root.inGo;
		}
	}

	// the final values are set already: mark it finished, leave Go's list if asked, then run the handler
	internal void complete()
	{
		isComplete = true;
		if (inGo && autoRemoveOnComplete) Go.removeTween(this);
		if (onCompleteHandler != null) onCompleteHandler(this);
	}
}
