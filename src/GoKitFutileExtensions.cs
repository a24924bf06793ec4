/*
 * Chainable GoKit helpers that each return the config after adding one tween of a Futile node
 * property, passed to floatProp or colorProp by its property name. The property is looked up on
 * whatever object the tween targets.
 */
using UnityEngine;

// GoKit tween properties for Futile nodes: each helper tweens the named property of whatever object the tween targets
public static class GoKitFutileExtensions
{
	public static GoTweenConfig fAlpha(this GoTweenConfig config, float endValue, bool isRelative = false)
	{
		// FNode.alpha clamps to 0..1, so for example fAlpha(1.5f) stops visibly changing once
		// alpha reaches 1.
		return config.floatProp("alpha", endValue, isRelative);
	}

	public static GoTweenConfig fScale(this GoTweenConfig config, float endValue, bool isRelative = false)
	{
		// "scale" sets scaleX and scaleY together but reads back only scaleX, so the tween starts
		// from scaleX.
		return config.floatProp("scale", endValue, isRelative);
	}

	public static GoTweenConfig fScaleX(this GoTweenConfig config, float endValue, bool isRelative = false)
	{
		return config.floatProp("scaleX", endValue, isRelative);
	}

	public static GoTweenConfig fScaleY(this GoTweenConfig config, float endValue, bool isRelative = false)
	{
		return config.floatProp("scaleY", endValue, isRelative);
	}

	public static GoTweenConfig fPositionX(this GoTweenConfig config, float endValue, bool isRelative = false)
	{
		// x is in the parent container's points, not global ones.
		return config.floatProp("x", endValue, isRelative);
	}

	public static GoTweenConfig fPositionY(this GoTweenConfig config, float endValue, bool isRelative = false)
	{
		return config.floatProp("y", endValue, isRelative);
	}

	public static GoTweenConfig fRotation(this GoTweenConfig config, float endValue, bool isRelative = false)
	{
		// Rotation is in degrees, with positive values turning clockwise.
		return config.floatProp("rotation", endValue, isRelative);
	}

	// FLabel.color
	public static GoTweenConfig fLabelColor(this GoTweenConfig config, Color endValue, bool isRelative = false)
	{
		// These three helpers tween the same "color" property, so the target alone decides which
		// node's colour changes.
		return config.colorProp("color", endValue, isRelative);
	}

	// FSprite.color
	public static GoTweenConfig fSpriteColor(this GoTweenConfig config, Color endValue, bool isRelative = false)
	{
		return config.colorProp("color", endValue, isRelative);
	}

	// the game's FContainerSprite.color (MyButton)
	public static GoTweenConfig fContainerSpriteColor(this GoTweenConfig config, Color endValue, bool isRelative = false)
	{
		return config.colorProp("color", endValue, isRelative);
	}
}
