/// ANIM OBJECT ///

using UnityEngine;

// A container around one sprite that bops to the beat. Each timed call moves one or more channels
// (x, y, rotation, scaleX, scaleY, alpha) to a target over the given time; an elastic channel then
// springs back for the same time, to target + (rest - target) * elasticity.
public class AnimObject : FContainer
{
	#region Fields
	protected FSprite mainSprite;
	protected float screenHeight;

	public float elasticity;
	public bool xMoveElastic;
	public bool yMoveElastic;
	public bool rotElastic;
	public float XPosLimit;
	public float overallMoveGradient;
	public bool isDrifting;

	private const int CHANNEL_X = 0;
	private const int CHANNEL_Y = 1;
	private const int CHANNEL_ROTATION = 2;
	private const int CHANNEL_SCALE_X = 3;
	private const int CHANNEL_SCALE_Y = 4;
	private const int CHANNEL_ALPHA = 5;
	private static readonly string[] channelProperties = new string[] { "x", "y", "rotation", "scaleX", "scaleY", "alpha" };

	// one running tween per channel, so a new call replaces only its own channels
	private AbstractGoTween[] channelTweens = new AbstractGoTween[6];

	private bool shapeStored;
	private float initialAlpha;

	// where x, y and rotation come back to; drift, spin, wrap and non-elastic moves shift them
	private float restX;
	private float restY;
	private float restRotation;
	private float lastWrapCheckX;

	private float driftX;
	private float driftY;
	private float spinSpeed;
	#endregion

	#region Properties
	public float initialPosX { get; private set; }
	public float initialPosY { get; private set; }
	public float initialRotation { get; private set; }
	public float initialScale { get; private set; }
	public float initialScaleX { get; private set; }
	public float initialScaleY { get; private set; }

	public float sprWidth
	{
		get { return mainSprite.textureRect.width; }
	}

	public float sprHeight
	{
		get { return mainSprite.textureRect.height; }
	}

	public float opacity
	{
		get { return alpha; }
		set { alpha = value; }
	}

	// flips live on the sprite, so a later "scale =" on the container keeps them
	public new bool flipX
	{
		get { return mainSprite.flipX; }
		set { mainSprite.flipX = value; }
	}

	// FSprite has no flipY: the sprite's own y scale carries it
	public bool flipY
	{
		get { return mainSprite.scaleY < 0f; }
		set { mainSprite.scaleY = value ? -1f : 1f; }
	}
	#endregion

	#region Methods
	public AnimObject(string elementName) : this(Futile.atlasManager.GetElementWithName(elementName))
	{
	}

	public AnimObject(FAtlasElement element)
	{
		mainSprite = new FSprite(element);
		AddChild(mainSprite);
		InitAnimObject();
	}

	protected void InitAnimObject()
	{
		screenHeight = Futile.screen.height;
		elasticity = 1f;
		xMoveElastic = true;
		yMoveElastic = true;
		rotElastic = true;
		isDrifting = false;
		driftX = 0f;
		driftY = 0f;
		spinSpeed = 0f;
		overallMoveGradient = 0f;
		// fully off screen on either side (as StarDino's xLimit)
		XPosLimit = Futile.screen.width * 0.5f + sprWidth * 0.5f * Mathf.Abs(scaleX);
		ListenForUpdate(HandleUpdate);
	}

	public void StoreInitialShapeAndPos()
	{
		initialPosX = x;
		initialPosY = y;
		initialRotation = rotation;
		initialScale = scale;
		initialScaleX = scaleX;
		initialScaleY = scaleY;
		initialAlpha = alpha;
		restX = x;
		restY = y;
		restRotation = rotation;
		lastWrapCheckX = x;
		shapeStored = true;
	}

	public void SetAnchor(float anchorX, float anchorY)
	{
		mainSprite.SetAnchor(anchorX, anchorY);
	}

	public void SetColor(Color newColor)
	{
		mainSprite.color = newColor;
	}

	public void SetColorRGB(float r, float g, float b)
	{
		mainSprite.color = new Color(r, g, b);
	}

	public void SetAlpha(float newAlpha)
	{
		alpha = newAlpha;
	}

	public void SetAdditive()
	{
		mainSprite.shader = FShader.Additive;
	}

	public void MoveTo(float newX, float newY, float duration)
	{
		StoreIfNeverStored();
		TweenToRest(CHANNEL_X, ref restX, newX, xMoveElastic, duration);
		TweenToRest(CHANNEL_Y, ref restY, newY, yMoveElastic, duration);
	}

	// axes are independent: callers split one beat into an x call and a y call
	public void MoveBy(float deltaX, float deltaY, float duration)
	{
		StoreIfNeverStored();
		if(deltaX != 0f)
		{
			// the x channel may never be idle in the update (back-to-back moves)
			WrapAtLimit();
			TweenBy(CHANNEL_X, ref restX, x, deltaX, xMoveElastic, duration);
		}
		if(deltaY != 0f)
		{
			TweenBy(CHANNEL_Y, ref restY, y, deltaY, yMoveElastic, duration);
		}
	}

	public void RotateTo(float newRotation, float duration)
	{
		StoreIfNeverStored();
		TweenToRest(CHANNEL_ROTATION, ref restRotation, newRotation, rotElastic, duration);
	}

	public void RotateBy(float deltaRotation, float duration)
	{
		StoreIfNeverStored();
		TweenBy(CHANNEL_ROTATION, ref restRotation, rotation, deltaRotation, rotElastic, duration);
	}

	public void RotateConstantlyBy(float degreesPerSecond)
	{
		spinSpeed = degreesPerSecond;
	}

	public void ScaleTo(float newScale, float duration)
	{
		StoreIfNeverStored();
		TweenChannel(CHANNEL_SCALE_X, newScale, initialScaleX, elasticity != 0f, duration);
		TweenChannel(CHANNEL_SCALE_Y, newScale, initialScaleY, elasticity != 0f, duration);
	}

	public void ScaleXTo(float newScaleX, float duration)
	{
		StoreIfNeverStored();
		TweenChannel(CHANNEL_SCALE_X, newScaleX, initialScaleX, elasticity != 0f, duration);
	}

	public void ScaleYTo(float newScaleY, float duration)
	{
		StoreIfNeverStored();
		TweenChannel(CHANNEL_SCALE_Y, newScaleY, initialScaleY, elasticity != 0f, duration);
	}

	// factors of the stored scale
	public void ScaleXAndY(float newScaleX, float newScaleY, float duration)
	{
		StoreIfNeverStored();
		TweenChannel(CHANNEL_SCALE_X, initialScaleX * newScaleX, initialScaleX, elasticity != 0f, duration);
		TweenChannel(CHANNEL_SCALE_Y, initialScaleY * newScaleY, initialScaleY, elasticity != 0f, duration);
	}

	// a factor of the stored scale in x, and the opposite squash in y (callers pair f with 2 - f)
	public void SquishXScaleTo(float newScaleX, float duration)
	{
		ScaleXAndY(newScaleX, 2f - newScaleX, duration);
	}

	public void ChangeOpacityTo(float newOpacity, float duration)
	{
		StoreIfNeverStored();
		TweenChannel(CHANNEL_ALPHA, newOpacity, initialAlpha, elasticity != 0f, duration);
	}

	// the intensity (1 = calm) squashes the hop
	public void MoonHopWithHeight(float hopHeight, float duration, float intensity)
	{
		MoveBy(0f, hopHeight, duration);
		SquishXScaleTo(intensity, duration);
	}

	// px per second, until isDrifting is cleared
	public void DriftWithStep(float xStep, float yStep)
	{
		driftX = xStep;
		driftY = yStep;
		overallMoveGradient = yStep / xStep;
		isDrifting = true;
	}

	// objects never stored rest where they are on their first animation
	private void StoreIfNeverStored()
	{
		if(!shapeStored)
		{
			StoreInitialShapeAndPos();
		}
	}

	// a relative move: from the rest if elastic; otherwise from where it is, or from where it is heading if still moving
	// (so callers' own writes such as rotation += 360f count)
	private void TweenBy(int channel, ref float rest, float current, float delta, bool channelElastic, float duration)
	{
		float from = rest;
		if(!(elasticity != 0f && channelElastic) && channelTweens[channel] == null)
		{
			from = current;
		}
		TweenToRest(channel, ref rest, from + delta, channelElastic, duration);
	}

	// an absolute move on x, y or rotation: an elastic one springs back, any other becomes the new rest
	private void TweenToRest(int channel, ref float rest, float target, bool channelElastic, float duration)
	{
		bool elastic = elasticity != 0f && channelElastic;
		if(!elastic)
		{
			rest = target;
		}
		TweenChannel(channel, target, rest, elastic, duration);
	}

	private void TweenChannel(int channel, float target, float rest, bool elastic, float duration)
	{
		StopChannel(channel);

		string property = channelProperties[channel];
		GoTweenChain chain = new GoTweenChain();
		chain.append(new GoTween(this, duration, new GoTweenConfig().floatProp(property, target)));
		if(elastic)
		{
			// elasticity is taken now: callers change it between beats
			chain.append(new GoTween(this, duration, new GoTweenConfig().floatProp(property, target + (rest - target) * elasticity)));
		}
		chain.setOnCompleteHandler(done =>
		{
			if(channelTweens[channel] == done)
			{
				channelTweens[channel] = null;
			}
		});
		channelTweens[channel] = chain;
		chain.play();
	}

	private void StopChannel(int channel)
	{
		if(channelTweens[channel] != null)
		{
			Go.removeTween(channelTweens[channel]);
			channelTweens[channel] = null;
		}
	}

	// once the rest has moved out past the limit, it comes in on the other side along the drift slope
	private void WrapAtLimit()
	{
		float shift = 0f;
		if(restX > XPosLimit && restX > lastWrapCheckX)
		{
			shift = -2f * XPosLimit;
		}
		else if(restX < -XPosLimit && restX < lastWrapCheckX)
		{
			shift = 2f * XPosLimit;
		}

		if(shift != 0f)
		{
			x += shift;
			restX += shift;
			if(overallMoveGradient != 0f)
			{
				// a running y tween would undo the jump
				StopChannel(CHANNEL_Y);
				y += shift * overallMoveGradient;
				restY += shift * overallMoveGradient;
			}
		}
		lastWrapCheckX = restX;
	}

	private void HandleUpdate()
	{
		StoreIfNeverStored();
		float dt = Time.deltaTime;

		// a running tween writes the whole value, so a busy channel skips the step
		if(isDrifting)
		{
			if(channelTweens[CHANNEL_X] == null)
			{
				x += driftX * dt;
				restX += driftX * dt;
			}
			if(channelTweens[CHANNEL_Y] == null)
			{
				y += driftY * dt;
				restY += driftY * dt;
			}
		}

		if(spinSpeed != 0f && channelTweens[CHANNEL_ROTATION] == null)
		{
			rotation += spinSpeed * dt;
			restRotation += spinSpeed * dt;
		}

		if(channelTweens[CHANNEL_X] == null)
		{
			WrapAtLimit();
		}
	}
	#endregion
}
