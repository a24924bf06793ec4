/*
 * Builds a small face preview for one costume type out of Futile sprites, and animates its reveal.
 * The constructor stores the costume and calls AddSprites. AddSprites picks the base, eye and nose
 * art, creates the optional extras, positions everything relative to myRadius, and adds each
 * sprite either to this container or to faceHolder. The brightness setter then tints whichever
 * sprites exist, so it relies on AddSprites having run first. RevealCostume plays a scale pop and,
 * partway through, sets brightness and starts the spinning newIndicator, which
 * DeactivateNewIndicator stops.
 */
using UnityEngine;

public class CostumePreview : FContainer
{
	/// <summary>
	/// Only the king case sets this; it gives the beard its starting grey of 0.9, and the setter's
	/// 0.9 factor keeps later tints in the same ratio.
	/// </summary>
	private float beardDefaultBrightness;

	/// <summary>
	/// Every offset below is a multiple of this radius. For example, the mouth sits at 37.5 ×
	/// -0.533 ≈ -19.99 and the nose at 37.5 × -0.133 ≈ -4.99.
	/// </summary>
	private float myRadius = 37.5f;

	private GamePlay.costumeTypes thisCostume;

	private FSprite moonBase;

	private FSprite mouth;

	private FSprite nose;

	private FSprite leftEye;

	private FSprite rightEye;

	private FSprite beard;

	private FSprite leftMo;

	private FSprite rightMo;

	private FSprite leftWing;

	private FSprite rightWing;

	private FSprite moonHat;

	/// <summary>
	/// Eyes, nose, mouth, brows, Mo sprites, beard and nose line go in here, so the monster's 0.75
	/// scale shrinks only the features and not the base, ears, hat or hair.
	/// </summary>
	private FContainer faceHolder;

	private FSprite leftSpawnCrater;

	private FSprite rightSpawnCrater;

	private FSprite leftEar;

	private FSprite rightEar;

	private FSprite hair;

	private FSprite noseDivider;

	private FSprite leftBrow;

	private FSprite rightBrow;

	/// <summary>
	/// Created first in AddSprites, so it is the bottom child and draws behind the face.
	/// </summary>
	private FSprite newIndicator;

	private float _brightness;

	public float brightness
	{
		get
		{
			return this._brightness;
		}
		set
		{
			this._brightness = value;
			// Every sprite gets the same grey, so brightness 1 shows the art untinted and lower
			// values darken it evenly.
			Color color = new Color(this._brightness, this._brightness, this._brightness);
			this.moonBase.color = color;
			this.leftEye.color = color;
			this.rightEye.color = color;
			this.nose.color = color;
			this.mouth.color = color;
			// Each pair is created together, so checking the left sprite covers the right one too.
			if (this.leftSpawnCrater != null)
			{
				this.leftSpawnCrater.color = color;
				this.rightSpawnCrater.color = color;
			}
			if (this.leftEar != null)
			{
				this.leftEar.color = color;
				this.rightEar.color = color;
			}
			if (this.leftWing != null)
			{
				this.leftWing.color = color;
				this.rightWing.color = color;
			}
			if (this.leftMo != null)
			{
				this.leftMo.color = color;
				this.rightMo.color = color;
			}
			if (this.leftBrow != null)
			{
				this.leftBrow.color = color;
				this.rightBrow.color = color;
			}
			if (this.moonHat != null)
			{
				this.moonHat.color = color;
			}
			if (this.hair != null)
			{
				this.hair.color = color;
			}
			if (this.noseDivider != null)
			{
				this.noseDivider.color = color;
			}
			// The indicator always exists, so it needs no null check. Its alpha follows brightness
			// minus a fixed offset, so brightness 1 gives alpha ≈ 0.765, but only while it is
			// shown.
			if (this.newIndicator.isVisible)
			{
				this.newIndicator.alpha = this._brightness - 0.2353f;
			}
			if (this.beard != null)
			{
				// The beard stays at 90% of the face tint; brightness 1 gives 0.9, matching its
				// initial colour.
				float num = this._brightness * 0.9f;
				color.r = num;
				color.g = num;
				color.b = num;
				this.beard.color = color;
			}
		}
	}

	public CostumePreview(GamePlay.costumeTypes cType)
	{
		this.thisCostume = cType;
		// AddSprites must run here, before any brightness set, because the setter dereferences
		// moonBase, the eyes, the nose, the mouth and newIndicator unconditionally.
		this.AddSprites();
	}

	private void AddSprites()
	{
		// Cleared so that only the moon (default) and cat branches below leave craters set.
		this.leftSpawnCrater = null;
		this.rightSpawnCrater = null;
		FAtlasManager atlasManager = Futile.atlasManager;
		this.newIndicator = new FSprite("buttonFlareBigger");
		this.newIndicator.color = GamePlay.colBlueTextBase;
		this.newIndicator.isVisible = false;
		this.AddChild(this.newIndicator);
		FAtlasElement fAtlasElement;
		FAtlasElement fAtlasElement2;
		FAtlasElement fAtlasElement3;
		// Chooses base, closed-eye and nose art. Cat reuses the moon base and eyes with its own
		// nose and keeps the craters. Wolf, bat and monster have their own art. Every other
		// costume falls to the moon art with craters.
		switch (this.thisCostume)
		{
		case GamePlay.costumeTypes.cat:
			fAtlasElement3 = atlasManager.GetElementWithName("catNose");
			fAtlasElement = atlasManager.GetElementWithName("moonBase");
			fAtlasElement2 = atlasManager.GetElementWithName("moonEyeClosed");
			this.leftSpawnCrater = new FSprite("spawn1");
			// The right crater shares the left's atlas element and is mirrored with flipX; ears,
			// brows, Mo sprites and wings below use the same pattern.
			this.rightSpawnCrater = new FSprite(this.leftSpawnCrater.element);
			this.rightSpawnCrater.flipX = true;
			break;
		case GamePlay.costumeTypes.wolf:
			fAtlasElement = atlasManager.GetElementWithName("wolfBase");
			fAtlasElement2 = atlasManager.GetElementWithName("wolfEyeClosed");
			fAtlasElement3 = atlasManager.GetElementWithName("wolfNose");
			break;
		case GamePlay.costumeTypes.bat:
			fAtlasElement = atlasManager.GetElementWithName("batBase");
			fAtlasElement2 = atlasManager.GetElementWithName("batEyeClosed");
			fAtlasElement3 = atlasManager.GetElementWithName("batNose");
			break;
		case GamePlay.costumeTypes.monster:
			fAtlasElement = atlasManager.GetElementWithName("monsterbase");
			fAtlasElement2 = atlasManager.GetElementWithName("monsterEyeClosed");
			fAtlasElement3 = atlasManager.GetElementWithName("monsterNose");
			break;
		default:
			fAtlasElement = atlasManager.GetElementWithName("moonBase");
			fAtlasElement2 = atlasManager.GetElementWithName("moonEyeClosed");
			fAtlasElement3 = atlasManager.GetElementWithName("moonNose");
			this.leftSpawnCrater = new FSprite("spawn1");
			this.rightSpawnCrater = new FSprite(this.leftSpawnCrater.element);
			this.rightSpawnCrater.flipX = true;
			break;
		}
		this.moonBase = new FSprite(fAtlasElement);
		this.faceHolder = new FContainer();
		this.mouth = new FSprite("AL01_MF01");
		this.nose = new FSprite(fAtlasElement3);
		this.leftEye = new FSprite(fAtlasElement2);
		this.rightEye = new FSprite(fAtlasElement2);
		this.rightEye.flipX = true;
		// Mouth scale multiplier. Only monster changes it, to 1.4, making the mouth 0.85 × 1.4 =
		// 1.19, which faceHolder's 0.75 then brings to about 0.89 on screen.
		float num = 1f;
		this.mouth.y = this.myRadius * -0.533f;
		this.nose.y = this.myRadius * -0.133f;
		this.rightEar = (this.leftEar = null);
		this.rightBrow = (this.leftBrow = null);
		this.rightWing = (this.leftWing = null);
		this.rightMo = (this.leftMo = null);
		this.moonHat = null;
		this.beard = null;
		this.hair = null;
		switch (this.thisCostume)
		{
		case GamePlay.costumeTypes.noCostume:
			break;
		case GamePlay.costumeTypes.villain:
			this.leftMo = new FSprite("vMo");
			this.rightMo = new FSprite(this.leftMo.element);
			this.rightMo.flipX = true;
			this.leftMo.anchorX = (this.rightMo.anchorX = 0.93f);
			// Places the pair just above the nose–mouth midpoint: (-4.99 + -19.99) × 0.48 ≈
			// -11.99.
			this.leftMo.y = (this.nose.y + this.mouth.y) * 0.48f;
			this.rightMo.y = this.leftMo.y;
			this.leftBrow = new FSprite("vBrow");
			this.rightBrow = new FSprite(this.leftBrow.element);
			this.rightBrow.flipX = true;
			this.leftBrow.x = this.myRadius * -0.38f;
			this.leftBrow.y = (this.rightBrow.y = this.myRadius * 0.3f);
			this.leftBrow.scaleX = (this.rightBrow.scaleX = 0.65f);
			this.leftBrow.scaleY = (this.rightBrow.scaleY = 0.6f);
			this.leftBrow.rotation = -2f;
			this.rightBrow.rotation = 2f;
			this.rightBrow.x = -this.leftBrow.x;
			this.moonHat = new FSprite("vHat");
			// A negative anchor puts the pivot below the texture, so the hat's bottom edge sits
			// 37.5 × 0.75 = 28.125 units above the pivot whatever the texture height. The random
			// tilt then swings the hat about the face centre.
			this.moonHat.anchorY = this.myRadius * -0.75f / this.moonHat.textureRect.height;
			this.moonHat.scale = 0.9f;
			// Turns a 0–1 random value into a tilt of roughly -5 to +5 degrees, so each preview
			// differs slightly.
			this.moonHat.rotation = RXRandom.Float() * 10f - 5f;
			break;
		case GamePlay.costumeTypes.cat:
			this.leftEar = new FSprite("newCatEar");
			this.rightEar = new FSprite(this.leftEar.element);
			this.rightEar.flipX = true;
			this.noseDivider = new FSprite("noseLine");
			this.leftMo = new FSprite("catWhiskers3");
			this.rightMo = new FSprite(this.leftMo.element);
			this.rightMo.flipX = true;
			// The same anchor trick lifts the ears 32.25 units out from the centre, and the ±40
			// degree rotations swing them round the face rather than round their own middles.
			this.leftEar.anchorY = (this.rightEar.anchorY = this.myRadius * -0.86f / this.leftEar.textureRect.height);
			this.leftEar.rotation = -40f;
			this.rightEar.rotation = 40f;
			this.leftMo.anchorX = (this.rightMo.anchorX = 0.93f);
			this.leftMo.anchorY = (this.rightMo.anchorY = 0.6f);
			this.leftMo.y = (this.rightMo.y = (this.nose.y + this.mouth.y) * 0.5f);
			this.noseDivider.anchorY = 1f;
			this.noseDivider.y = this.nose.y;
			this.noseDivider.scaleX = 0.6f;
			// With anchorY 1 the line hangs from the nose. Its scale makes it span (nose.y −
			// mouth.y) / 1.4 ≈ 10.7 units, and the alpha fades as that stretch grows; for example,
			// scaleY 2 gives alpha ≈ 0.765.
			this.noseDivider.scaleY = (this.nose.y - this.mouth.y) / (this.noseDivider.textureRect.height * 1.4f);
			this.noseDivider.alpha = 1f - this.noseDivider.scaleY * 0.117647f;
			break;
		case GamePlay.costumeTypes.king:
			this.leftMo = new FSprite("kingMoc");
			this.rightMo = new FSprite(this.leftMo.element);
			this.rightMo.flipX = true;
			this.leftMo.anchorX = (this.rightMo.anchorX = 0.93f);
			this.leftMo.y = (this.nose.y + this.mouth.y) * 0.52f;
			this.rightMo.y = this.leftMo.y;
			this.leftBrow = new FSprite("kingBrowb");
			this.rightBrow = new FSprite(this.leftBrow.element);
			this.rightBrow.flipX = true;
			this.leftBrow.x = this.myRadius * -0.38f;
			this.leftBrow.y = (this.rightBrow.y = this.myRadius * 0.3f);
			this.leftBrow.scaleX = (this.rightBrow.scaleX = 0.65f);
			this.leftBrow.scaleY = (this.rightBrow.scaleY = 0.6f);
			this.leftBrow.rotation = -2f;
			this.rightBrow.rotation = 2f;
			this.rightBrow.x = -this.leftBrow.x;
			this.moonHat = new FSprite("kingCrown");
			this.moonHat.anchorY = this.myRadius * -0.75f / this.moonHat.textureRect.height;
			this.moonHat.rotation = RXRandom.Float() * 10f - 5f;
			this.beard = new FSprite("kingBeard");
			this.beard.anchorY = 1f;
			this.beardDefaultBrightness = 0.9f;
			this.beard.scaleY = 0.7f;
			// With anchorY 1 the beard's top edge sits at -18.75 and the beard hangs below the
			// face.
			this.beard.y = this.myRadius * -0.5f;
			this.beard.color = new Color(this.beardDefaultBrightness, this.beardDefaultBrightness, this.beardDefaultBrightness);
			break;
		case GamePlay.costumeTypes.hilda:
			this.hair = new FSprite("hildaHair");
			this.hair.y = this.myRadius * 0.65f;
			this.moonHat = new FSprite("hildaHat");
			this.moonHat.anchorX = 0.51f;
			this.moonHat.anchorY = this.myRadius * -0.73f / this.moonHat.textureRect.height;
			this.moonHat.rotation = RXRandom.Float() * 10f - 5f;
			this.leftBrow = new FSprite("hildaBrow");
			this.rightBrow = new FSprite(this.leftBrow.element);
			this.rightBrow.flipX = true;
			this.leftBrow.x = this.myRadius * -0.38f;
			this.rightBrow.x = -this.leftBrow.x;
			this.leftBrow.y = (this.rightBrow.y = this.myRadius * 0.3f);
			this.leftBrow.scaleX = (this.rightBrow.scaleX = 0.65f);
			this.leftBrow.scaleY = (this.rightBrow.scaleY = 0.6f);
			this.leftBrow.rotation = -2f;
			this.rightBrow.rotation = 2f;
			this.leftWing = new FSprite("hildaBraid");
			this.rightWing = new FSprite(this.leftWing.element);
			this.rightWing.flipX = true;
			this.leftWing.anchorY = (this.rightWing.anchorY = 0.3f);
			this.leftWing.anchorX = (this.rightWing.anchorX = 0.83f);
			this.leftWing.x = -this.myRadius;
			this.rightWing.x = this.myRadius;
			// Added before moonBase, so the braids draw behind the face; x = ±myRadius places them
			// at its edge.
			this.AddChild(this.leftWing);
			this.AddChild(this.rightWing);
			break;
		case GamePlay.costumeTypes.bat:
			this.leftEar = new FSprite("batEar");
			this.rightEar = new FSprite(this.leftEar.element);
			this.rightEar.flipX = true;
			this.leftEar.anchorY = (this.rightEar.anchorY = this.myRadius * -0.86f / this.leftEar.textureRect.height);
			this.leftEar.rotation = -30f;
			this.rightEar.rotation = 30f;
			this.leftWing = new FSprite("batWing");
			this.rightWing = new FSprite(this.leftWing.element);
			this.rightWing.flipX = true;
			this.leftWing.anchorX = (this.rightWing.anchorX = 0.68f);
			this.leftWing.anchorY = (this.rightWing.anchorY = 0.4f);
			this.leftWing.x = -this.myRadius;
			this.rightWing.x = this.myRadius;
			// Wings are added before moonBase, so they draw behind the face.
			this.AddChild(this.leftWing);
			this.AddChild(this.rightWing);
			break;
		case GamePlay.costumeTypes.wolf:
			this.leftEar = new FSprite("wolfEar");
			this.rightEar = new FSprite(this.leftEar.element);
			this.rightEar.flipX = true;
			this.leftEar.anchorY = (this.rightEar.anchorY = this.myRadius * -0.86f / this.leftEar.textureRect.height);
			this.leftEar.rotation = -30f;
			this.rightEar.rotation = 30f;
			this.noseDivider = new FSprite("wolfLine");
			this.noseDivider.anchorY = 1f;
			this.noseDivider.y = this.nose.y;
			this.noseDivider.scaleX = 0.6f;
			this.noseDivider.scaleY = (this.nose.y - this.mouth.y) / (this.noseDivider.textureRect.height * 1.4f);
			this.noseDivider.alpha = 1f - this.noseDivider.scaleY * 0.117647f;
			break;
		case GamePlay.costumeTypes.cool:
			this.hair = new FSprite("coolHairSprited");
			this.hair.x = this.myRadius * 0.045f;
			this.hair.y = this.myRadius * 0.61f;
			break;
		case GamePlay.costumeTypes.monster:
			this.leftEar = new FSprite("monsterHorn");
			this.rightEar = new FSprite(this.leftEar.element);
			this.rightEar.flipX = true;
			this.leftEar.anchorY = (this.rightEar.anchorY = this.myRadius * -0.78f / this.leftEar.textureRect.height);
			this.leftEar.rotation = -35f;
			this.rightEar.rotation = 35f;
			this.leftBrow = new FSprite("monsterbrow");
			this.rightBrow = new FSprite(this.leftBrow.element);
			this.rightBrow.flipX = true;
			this.leftBrow.x = this.myRadius * -0.39f;
			this.rightBrow.x = -this.leftBrow.x;
			this.leftBrow.y = (this.rightBrow.y = this.myRadius * 0.3f);
			this.leftBrow.scaleX = (this.rightBrow.scaleX = 0.845f);
			this.leftBrow.scaleY = (this.rightBrow.scaleY = 0.78f);
			this.leftBrow.rotation = -2f;
			this.rightBrow.rotation = 2f;
			// Shrinks only the features inside faceHolder; the mouth is enlarged through num to
			// compensate.
			this.faceHolder.scale = 0.75f;
			num = 1.4f;
			break;
		default:
			break;
		}
		// Child order sets draw order: indicator, then any wings, then base, then faceHolder.
		// Craters, ears, hair and hat are added after and draw on top.
		this.AddChild(this.moonBase);
		this.AddChild(this.faceHolder);
		this.faceHolder.AddChild(this.leftEye);
		this.faceHolder.AddChild(this.rightEye);
		if (this.noseDivider != null)
		{
			this.faceHolder.AddChild(this.noseDivider);
		}
		this.faceHolder.AddChild(this.nose);
		this.faceHolder.AddChild(this.mouth);
		this.mouth.scale = 0.85f * num;
		this.rightEye.scale = (this.leftEye.scale = 0.9f);
		// Eyes sit symmetrically at x = ±15 and y = 1.875.
		this.rightEye.x = this.myRadius * 0.4f;
		this.leftEye.x = -this.rightEye.x;
		this.leftEye.y = (this.rightEye.y = this.myRadius * 0.05f);
		if (this.leftSpawnCrater != null)
		{
			// The craters are placed slightly asymmetrically, and the right one is also rotated
			// and scaled, so the pair doesn't look mirrored.
			this.leftSpawnCrater.x = this.myRadius * -0.55f;
			this.leftSpawnCrater.y = this.myRadius * 0.25f;
			this.rightSpawnCrater.x = this.myRadius * 0.54f;
			this.rightSpawnCrater.y = this.myRadius * 0.23f;
			this.rightSpawnCrater.rotation = 6f;
			this.rightSpawnCrater.scale = 0.95f;
			this.AddChild(this.leftSpawnCrater);
			this.AddChild(this.rightSpawnCrater);
		}
		if (this.leftEar != null)
		{
			this.AddChild(this.leftEar);
			this.AddChild(this.rightEar);
		}
		if (this.hair != null)
		{
			this.AddChild(this.hair);
		}
		if (this.moonHat != null)
		{
			this.AddChild(this.moonHat);
		}
		if (this.leftBrow != null)
		{
			this.faceHolder.AddChild(this.leftBrow);
			this.faceHolder.AddChild(this.rightBrow);
		}
		if (this.leftMo != null)
		{
			// The right sprite is added first, so where the two overlap the left one draws on top.
			this.faceHolder.AddChild(this.rightMo);
			this.faceHolder.AddChild(this.leftMo);
		}
		if (this.beard != null)
		{
			this.faceHolder.AddChild(this.beard);
		}
	}

	public void RevealCostume(float delay, float newBrightness)
	{
		// The three targets are taken from the scale at call time: 70%, then 120%, then back to
		// the original.
		GoTweenConfig properties = new GoTweenConfig().fScale(base.scale * 0.7f, false);
		GoTweenConfig properties2 = new GoTweenConfig().fScale(base.scale * 1.2f, false);
		GoTweenConfig properties3 = new GoTweenConfig().fScale(base.scale, false);
		GoTweenChain goTweenChain = new GoTweenChain();
		goTweenChain.autoRemoveOnComplete = true;
		// The brightness change, pop sound and indicator fire when the shrink step ends, at the
		// smallest point of the pop.
		properties.onComplete(delegate(AbstractGoTween goTween)
		{
			this.brightness = newBrightness;
			FSoundManager.PlaySound("sfx/pop");
			this.ActivateNewIndicator();
		});
		// After the delay, each step lasts 0.1 seconds, so the pop takes 0.3 seconds in total.
		goTweenChain.appendDelay(delay).append(new GoTween(this, 0.1f, properties, null)).append(new GoTween(this, 0.1f, properties2, null)).append(new GoTween(this, 0.1f, properties3, null));
		goTweenChain.play();
	}

	public void ActivateNewIndicator()
	{
		this.newIndicator.color = GamePlay.colBlueTextBase;
		// The colour and scale are reset on each activation, so repeated reveals start from the
		// same look.
		this.newIndicator.scale = 2.2f;
		this.newIndicator.isVisible = true;
		GoTweenConfig goTweenConfig = new GoTweenConfig().fRotation(24f, false);
		// An iteration count of -1 repeats the one-second rotation tween indefinitely; only
		// killing the indicator's tweens stops it.
		goTweenConfig.setIterations(-1);
		Go.to(this.newIndicator, 1f, goTweenConfig);
		// Alpha is set from the current brightness, and later brightness sets keep adjusting it
		// while the indicator is visible.
		this.newIndicator.alpha = this._brightness - 0.235f;
	}

	public void DeactivateNewIndicator()
	{
		// The guard makes a call before activation, or a second call, do nothing.
		if (this.newIndicator.isVisible)
		{
			// This removes every tween targeting the indicator, including the endless rotation.
			Go.killAllTweensWithTarget(this.newIndicator);
			this.newIndicator.isVisible = false;
		}
	}
}
