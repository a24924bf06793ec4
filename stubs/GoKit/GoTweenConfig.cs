// Working replacement of the GoKit tween library's members that the game calls: the tween configurations.
// Every setter changes this same config and returns it; a GoTween copies what it needs when it is built, so one
// config can serve many tweens and later changes to it leave the tweens already built alone.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoTweenConfig
{
	internal readonly List<GoTweenPropertySpec> properties = new List<GoTweenPropertySpec>();
	internal float delay;
	internal int iterations = 1;
	internal GoLoopType loopType = GoLoopType.RestartFromBeginning;
	internal GoUpdateType updateType = GoUpdateType.Update;
	internal Action<AbstractGoTween> onCompleteHandler;

	public GoTweenConfig() { }

	// tweens the float property or field of that name on the target towards endValue (start + endValue if relative)
	public GoTweenConfig floatProp(string propertyName, float endValue, bool isRelative = false)
	{
		properties.Add(new GoTweenPropertySpec(propertyName, false, endValue, default(Color), isRelative));
		return this;
	}

	// tweens the Color property or field of that name on the target towards endValue (start + endValue if relative)
	public GoTweenConfig colorProp(string propertyName, Color endValue, bool isRelative = false)
	{
		properties.Add(new GoTweenPropertySpec(propertyName, true, 0f, endValue, isRelative));
		return this;
	}

	public GoTweenConfig setDelay(float seconds)
	{
		delay = seconds;
		return this;
	}

	// -1 repeats forever
	public GoTweenConfig setIterations(int iterations)
	{
		this.iterations = iterations;
		return this;
	}

	public GoTweenConfig setIterations(int iterations, GoLoopType loopType)
	{
		this.iterations = iterations;
		this.loopType = loopType;
		return this;
	}

	public GoTweenConfig setUpdateType(GoUpdateType updateType)
	{
		this.updateType = updateType;
		return this;
	}

	public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete)
	{
		onCompleteHandler = onComplete;
		return this;
	}
}

public class GoTweenCollectionConfig
{
	internal GoUpdateType updateType = GoUpdateType.Update;

	public GoTweenCollectionConfig() { }

	public GoTweenCollectionConfig setUpdateType(GoUpdateType updateType)
	{
		this.updateType = updateType;
		return this;
	}
}

// one property a config asks for: never changed once made, so configs and tweens can share it
internal sealed class GoTweenPropertySpec
{
	internal readonly string name;
	internal readonly bool isColor;
	internal readonly float floatEnd;
	internal readonly Color colorEnd;
	internal readonly bool isRelative;

	internal GoTweenPropertySpec(string name, bool isColor, float floatEnd, Color colorEnd, bool isRelative)
	{
		this.name = name;
		this.isColor = isColor;
		this.floatEnd = floatEnd;
		this.colorEnd = colorEnd;
		this.isRelative = isRelative;
	}
}
