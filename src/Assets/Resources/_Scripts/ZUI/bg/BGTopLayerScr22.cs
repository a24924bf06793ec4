using UnityEngine;

public class BGTopLayerScr22 : BGObjectsContainerX
{
	private Planet yellowGas;
	private Planet rCratered;
	private Satellite yGasMoon;
	private AnimObject yGasMoonSpr;
	private FSprite yGasMoonFace;
	private Satellite rCratMoon;
	private AnimObject rCratMoonSpr;
	private FSprite rCratMoonFace;
	private AnimObject[] astArray;
	public BGTopLayerScr22(Vector2 cSize) : base(cSize)
	{
		CalcBeatStrengthRangeFromOneTo(1.4f);
		this.switchFlag = false;
		// Parallel tables indexed by i: x, y, flip flag (1 flips X), rotation and sprite number.
		// Each holds 25 entries to match the loop.
		float[] array = new float[]
		{
			-79.8f,
			-85.6f,
			-32.6f,
			-259.95f,
			-187.4f,
			128.35f,
			-249.4f,
			131.6f,
			210.35f,
			-221.3f,
			257.3f,
			-59.15f,
			-162.75f,
			36.75f,
			84.75f,
			-48.75f,
			-149.45f,
			210.25f,
			-118.75f,
			302.65f,
			-24.9f,
			216f,
			-117.6f,
			27.2f,
			134.9f
		};
		float[] array2 = new float[]
		{
			92.65f,
			17.25f,
			-29.4f,
			190.15f,
			150.95f,
			-45.6f,
			252.85f,
			-170.2f,
			-215.95f,
			231.65f,
			-200.2f,
			168.8f,
			44f,
			71.55f,
			-82.45f,
			-3.1f,
			204.15f,
			-175.3f,
			45.65f,
			-176.2f,
			55.45f,
			-115.45f,
			141.7f,
			-29.25f,
			-122.1f
		};
		int[] array3 = new int[]
		{
			1,
			0,
			1,
			0,
			0,
			1,
			1,
			0,
			0,
			0,
			1,
			0,
			0,
			1,
			1,
			1,
			1,
			1,
			0,
			1,
			0,
			1,
			0,
			1,
			1
		};
		float[] array4 = new float[]
		{
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			18f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			0f,
			-12f,
			-12f,
			0f,
			8f,
			5f,
			0f
		};
		int[] array5 = new int[]
		{
			2,
			2,
			2,
			5,
			3,
			5,
			3,
			3,
			5,
			8,
			3,
			4,
			6,
			3,
			4,
			5,
			6,
			7,
			8,
			9,
			10,
			10,
			11,
			11,
			12
		};
		this.astArray = new AnimObject[25];
		// The elements are fetched once here rather than once per asteroid; the switch below maps
		// sprite number n to the element named asteroid plus n.
		FAtlasManager atlasManager = Futile.atlasManager;
		FAtlasElement elementWithName = atlasManager.GetElementWithName("asteroid2");
		FAtlasElement elementWithName2 = atlasManager.GetElementWithName("asteroid3");
		FAtlasElement elementWithName3 = atlasManager.GetElementWithName("asteroid4");
		FAtlasElement elementWithName4 = atlasManager.GetElementWithName("asteroid5");
		FAtlasElement elementWithName5 = atlasManager.GetElementWithName("asteroid6");
		FAtlasElement elementWithName6 = atlasManager.GetElementWithName("asteroid7");
		FAtlasElement elementWithName7 = atlasManager.GetElementWithName("asteroid8");
		FAtlasElement elementWithName8 = atlasManager.GetElementWithName("asteroid9");
		FAtlasElement elementWithName9 = atlasManager.GetElementWithName("asteroid10");
		FAtlasElement elementWithName10 = atlasManager.GetElementWithName("asteroid11");
		FAtlasElement elementWithName11 = atlasManager.GetElementWithName("asteroid12");
		for (int i = 0; i < 25; i++)
		{
			AnimObject animObject;
			switch (array5[i])
			{
			case 2:
				animObject = new AnimObject(elementWithName);
				break;
			case 3:
				animObject = new AnimObject(elementWithName2);
				break;
			case 4:
				animObject = new AnimObject(elementWithName3);
				break;
			case 5:
				animObject = new AnimObject(elementWithName4);
				break;
			case 6:
				animObject = new AnimObject(elementWithName5);
				break;
			case 7:
				animObject = new AnimObject(elementWithName6);
				break;
			case 8:
				animObject = new AnimObject(elementWithName7);
				break;
			case 9:
				animObject = new AnimObject(elementWithName8);
				break;
			case 10:
				animObject = new AnimObject(elementWithName9);
				break;
			case 11:
				animObject = new AnimObject(elementWithName10);
				break;
			case 12:
				animObject = new AnimObject(elementWithName11);
				break;
			// Any sprite number outside 2 to 12 falls back to the asteroid2 element.
			default:
				animObject = new AnimObject(elementWithName);
				break;
			}
			animObject.SetPosition(array[i], array2[i]);
			if (array3[i] == 1)
			{
				animObject.flipX = true;
			}
			animObject.rotation = array4[i];
			// Asteroids start with zero elasticity; beat 5 raises it to 0.6 before its wobble, and
			// beat 6 sets it back to 0.
			animObject.elasticity = 0f;
			animObject.StoreInitialShapeAndPos();
			base.AddChild(animObject);
			animObject.DriftWithStep(10f, -6f);
			this.astArray[i] = animObject;
		}
		this.yellowGas = new Planet("yellowGas", base.IsPlanetAwake(), 0, false);
		this.yellowGas.SetPosition(139f, 173f);
		this.yellowGas.scale = 0.9f * this.hdScale;
		this.yellowGas.elasticity = 1f;
		this.yellowGas.StoreInitialShapeAndPos();
		base.AddChild(this.yellowGas);
		this.rCratered = new Planet("reddishCratered", base.IsPlanetAwake(), 0, false);
		this.rCratered.SetPosition(-91f, -184f);
		this.rCratered.scale = 0.66f * this.hdScale;
		base.AddChild(this.rCratered);
		this.rCratered.flipX = true;
		this.rCratered.StoreInitialShapeAndPos();
		// Each moon is centred on its planet's position as read at construction, so each planet
		// must be placed before its moon is created.
		this.yGasMoon = new Satellite("tealMoon", this.yellowGas.GetPosition(), 150f, 0.6f, -33f, 0.18f, 90f, false, true, Color.white);
		this.yGasMoonSpr = this.yGasMoon.AccessPuppetSprite();
		this.yGasMoonSpr.scale = 0.7f * this.hdScale;
		this.yGasMoonSpr.StoreInitialShapeAndPos();
		this.yGasMoonFace = new FSprite(GamePlay.moonSleepFace);
		this.yGasMoonFace.y = this.yGasMoonSpr.sprHeight * 0.1f;
		this.yGasMoonFace.scale = 0.5f;
		this.yGasMoonFace.alpha = 0.5f;
		this.yGasMoonFace.flipX = true;
		this.yGasMoonSpr.AddChild(this.yGasMoonFace);
		base.AddChild(this.yGasMoon);
		this.rCratMoon = new Satellite("orangeMoon", this.rCratered.GetPosition(), 110f, 0.57f, -42f, 0.25f, 180f, true, false, Color.white);
		this.rCratMoonSpr = this.rCratMoon.AccessPuppetSprite();
		this.rCratMoonSpr.scale = 0.64f * this.hdScale;
		this.rCratMoonSpr.StoreInitialShapeAndPos();
		this.rCratMoonFace = new FSprite(GamePlay.moonSleepFace);
		this.rCratMoonFace.y = this.rCratMoonSpr.sprHeight * 0.1f;
		this.rCratMoonFace.scale = 0.5f;
		this.rCratMoonFace.alpha = 0.5f;
		this.rCratMoonSpr.AddChild(this.rCratMoonFace);
		base.AddChild(this.rCratMoon);
		this.RWBeatActive = false;
	}
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)
	{
		// Beat strength; num5 = 0.2 * num shifts the scales below. For num = 0.5, num5 = 0.1, so
		// on beat 1 yellowGas squishes to 0.95 and rCratered to 1.05, and beat 3 swaps them.
		float num = (float)songLev * this.normM + this.normA;
		float num2 = singleBeatTime * 0.95f;
		float num3 = singleBeatTime * 0.46f;
		float num4 = singleBeatTime * 0.7f;
		float num5 = 0.2f * num;
		switch (beatType)
		{
		case 1:
			// Leaving the beat-5/6 mode toggles both planet faces back and lowers their elasticity
			// to 0.8; beat 5 restores both on entering.
			if (this.RWBeatActive)
			{
				this.yellowGas.ToggleFace();
				this.rCratered.ToggleFace();
				this.yellowGas.elasticity = 0.8f;
				this.rCratered.elasticity = 0.8f;
				this.RWBeatActive = false;
			}
			for (int i = 0; i < 25; i++)
			{
				AnimObject animObject = this.astArray[i];
				if (this.switchFlag)
				{
					animObject.ScaleTo(1f, num4);
				}
				else
				{
					animObject.ScaleTo(1.15f - num5, num4);
				}
				// Alternate asteroids scale to 1 and to 1.15 - num5. With 25 toggles, an odd
				// number, the flag ends flipped, so each asteroid swaps targets on the next beat.
				this.switchFlag = !this.switchFlag;
			}
			this.yellowGas.SquishXScaleTo(0.85f + num5, num2);
			this.rCratered.SquishXScaleTo(1.15f - num5, num2);
			break;
		case 2:
			this.rCratMoonSpr.MoonHopWithHeight(10f, num3, num);
			this.yGasMoonSpr.MoonHopWithHeight(10f, num3, num);
			break;
		case 3:
		{
			for (int j = 0; j < 25; j++)
			{
				AnimObject animObject2 = this.astArray[j];
				if (this.switchFlag)
				{
					animObject2.ScaleTo(1f, num4);
				}
				else
				{
					animObject2.ScaleTo(1.15f - num5, num4);
				}
				this.switchFlag = !this.switchFlag;
			}
			this.yellowGas.SquishXScaleTo(1.15f - num5, num2);
			this.rCratered.SquishXScaleTo(0.85f + num5, num2);
			break;
		}
		case 4:
			this.rCratMoonSpr.MoonHopWithHeight(10f, num3, num);
			this.yGasMoonSpr.MoonHopWithHeight(10f, num3, num);
			break;
		case 5:
		{
			if (!this.RWBeatActive)
			{
				this.yellowGas.ToggleFace();
				this.rCratered.ToggleFace();
				this.yellowGas.elasticity = 1f;
				this.rCratered.elasticity = 1f;
				this.RWBeatActive = true;
			}
			for (int k = 0; k < 25; k++)
			{
				AnimObject animObject3 = this.astArray[k];
				// Set on every asteroid before it rotates, so the rotation starts with elasticity
				// 0.6; beat 6 resets it.
				animObject3.elasticity = 0.6f;
				// The angle grows with beat strength and alternates sign from one asteroid to the
				// next; for example, num = 1 gives 12 degrees.
				float ang = 12f * num;
				if (this.switchFlag)
				{
					animObject3.RotateBy(ang, num3);
				}
				else
				{
					animObject3.RotateBy(-ang, num3);
				}
				this.switchFlag = !this.switchFlag;
			}
			this.yGasMoonSpr.SquishXScaleTo(1.1f + num5, num3);
			// Beat 5 hops yellowGas and squishes its moon; beat 6 does the same for rCratered and
			// its moon.
			this.yellowGas.MoonHopWithHeight(15f, num2, num);
			break;
		}
		case 6:
		{
			for (int l = 0; l < 25; l++)
			{
				// Returns every asteroid to the zero elasticity set in the constructor.
				this.astArray[l].elasticity = 0f;
			}
			this.rCratMoonSpr.SquishXScaleTo(1.1f + num5, num3);
			this.rCratered.MoonHopWithHeight(15f, num2, num);
			break;
		}
		default:
			return;
		}
	}
}
