using UnityEngine;

public class BGTopLayerScr21 : BGObjectsContainerX
{
	private Planet blueGas;
	private Planet pinkGas;
	private AnimObject blueGasRing;
	private Satellite pMoon;
	private AnimObject pMoonSpr;
	private FSprite moonFace;
	private FSprite p1Face;
	private FSprite p2Face;
	private float ringAdditionalRot;
	private AnimObject[] astArray;
	public BGTopLayerScr21(Vector2 cSize) : base(cSize)
	{
		CalcBeatStrengthRangeFromOneTo(1.4f);
		this.switchFlag = false;
		// The six tables are read in parallel by index i: sprite number, flip flag (1 flips X), x,
		// y, rotation and scale. Each must keep 17 entries to match the loop.
		int[] array = new int[]
		{
			3,
			2,
			1,
			6,
			4,
			4,
			12,
			1,
			4,
			2,
			3,
			5,
			6,
			8,
			10,
			11,
			12
		};
		int[] array2 = new int[]
		{
			1,
			1,
			1,
			1,
			0,
			1,
			1,
			0,
			0,
			0,
			0,
			0,
			0,
			1,
			0,
			0,
			0
		};
		float[] array3 = new float[]
		{
			-1.85f,
			174.5f,
			136.35f,
			111.05f,
			-180.6f,
			102.6f,
			60.65f,
			244.2f,
			23.5f,
			36.7f,
			-204.15f,
			-65.75f,
			-142.05f,
			-64.55f,
			236.7f,
			-153.25f,
			-251.4f
		};
		float[] array4 = new float[]
		{
			-171.9f,
			-255.45f,
			-193.7f,
			-144.25f,
			-83.05f,
			-265.15f,
			-201.65f,
			-185.35f,
			-240.3f,
			-133f,
			-6f,
			-85.15f,
			-133.95f,
			-142.05f,
			-261.9f,
			-38.65f,
			-55.05f
		};
		float[] array5 = new float[]
		{
			23f,
			-18f,
			-20f,
			12f,
			0f,
			0f,
			22f,
			0f,
			0f,
			0f,
			0f,
			0f,
			-16f,
			-41f,
			0f,
			0f,
			0f
		};
		float[] array6 = new float[]
		{
			0.9f,
			0.9f,
			0.63f,
			0.72f,
			0.76f,
			0.9f,
			0.72f,
			0.9f,
			0.9f,
			0.9f,
			0.9f,
			0.9f,
			0.9f,
			0.9f,
			0.9f,
			0.9f,
			0.9f
		};
		this.astArray = new AnimObject[17];
		for (int i = 0; i < 17; i++)
		{
			AnimObject animObject = new AnimObject("iceteroid" + array[i]);
			animObject.SetPosition(array3[i], array4[i]);
			if (array2[i] == 1)
			{
				animObject.flipX = true;
			}
			animObject.elasticity = 0.5f;
			animObject.rotation = array5[i];
			animObject.scale = array6[i];
			// The shape is stored before the object joins the layer and before drifting starts, so
			// it captures the table values.
			animObject.StoreInitialShapeAndPos();
			base.AddChild(animObject);
			animObject.DriftWithStep(-12f, 4f);
			this.astArray[i] = animObject;
		}
		this.blueGas = new Planet("blueGas", base.IsPlanetAwake(), 0, false);
		this.blueGas.SetPosition(-103f, 189f);
		this.blueGas.scale = 0.68f * this.hdScale;
		this.blueGas.elasticity = 1f;
		this.blueGas.StoreInitialShapeAndPos();
		base.AddChild(this.blueGas);
		this.blueGasRing = new AnimObject("bigRings2");
		this.blueGasRing.SetColor(GamePlay.planetDkBlue);
		this.blueGasRing.rotation = -35f;
		this.blueGasRing.alpha = 0.75f;
		this.blueGasRing.flipY = true;
		this.blueGas.AddChild(this.blueGasRing);
		this.blueGasRing.StoreInitialShapeAndPos();
		this.pinkGas = new Planet("pinkGas", base.IsPlanetAwake(), 0, false);
		this.pinkGas.SetPosition(144f, 31f);
		this.pinkGas.scale = 0.86f * this.hdScale;
		base.AddChild(this.pinkGas);
		this.pinkGas.StoreInitialShapeAndPos();
		// The moon is centred on pinkGas's position as read here, so the pinkGas.SetPosition call
		// must stay before this one.
		this.pMoon = new Satellite("orangeMoon", this.pinkGas.GetPosition(), 140f, 0.5f, -36f, 0.5f, 10f, false, false, Color.white);
		this.pMoonSpr = this.pMoon.AccessPuppetSprite();
		this.pMoonSpr.scale = 0.8f * this.hdScale;
		this.pMoonSpr.StoreInitialShapeAndPos();
		this.moonFace = new FSprite(GamePlay.moonSleepFace);
		this.moonFace.y = this.pMoonSpr.sprHeight * 0.1f;
		this.moonFace.scale = 0.5f;
		this.moonFace.alpha = 0.5f;
		this.pMoonSpr.AddChild(this.moonFace);
		base.AddChild(this.pMoon);
		this.pinkGas.rotElastic = false;
		this.blueGas.rotElastic = false;
		this.blueGasRing.elasticity = 0f;
		this.RWBeatActive = false;
		this.ringAdditionalRot = 0f;
	}
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)
	{
		// Beat strength from the song level; num5 and num6 scale the planet swing and squish. For
		// example, num = 1 gives a 10-degree swing and a squish to 1.07.
		float num = (float)songLev * this.normM + this.normA;
		float num2 = singleBeatTime * 0.95f;
		float num3 = singleBeatTime * 0.48f;
		float num4 = singleBeatTime * 1.25f;
		float num5 = 10f * num;
		float num6 = 0.12f * num;
		switch (beatType)
		{
		case 1:
			// The faces toggle only when the mode changes: beat 5 toggles them on entering its
			// mode, and beat 1 toggles them back on leaving it.
			if (this.RWBeatActive)
			{
				this.blueGas.ToggleFace();
				this.pinkGas.ToggleFace();
				this.RWBeatActive = false;
			}
			{
				float ang = 7f * num;
				for (int i = 0; i < 17; i++)
				{
					AnimObject animObject = this.astArray[i];
					if (this.switchFlag)
					{
						animObject.RotateBy(ang, num3);
					}
					else
					{
						animObject.RotateBy(-ang, num3);
					}
					// Seventeen toggles is an odd number, so the flag ends flipped and the next
					// beat starts with asteroid 0 turning the other way. Starting from false,
					// asteroid 0 turns by -ang, 1 by +ang, and so on to 16 by -ang.
					this.switchFlag = !this.switchFlag;
				}
			}
			this.pinkGas.RotateTo(num5, num2);
			this.blueGas.RotateTo(-num5, num2);
			this.pinkGas.SquishXScaleTo(0.95f + num6, num3);
			this.blueGas.SquishXScaleTo(0.95f + num6, num3);
			break;
		case 2:
			this.pMoonSpr.MoonHopWithHeight(10f, num3, num);
			// The ring swings to -8 degrees around the current ringAdditionalRot; beat 4 swings it
			// to +8.
			this.blueGasRing.RotateTo(-8f + this.ringAdditionalRot, num2);
			break;
		case 3:
		{
			float ang2 = 7f * num;
			for (int j = 0; j < 17; j++)
			{
				AnimObject animObject2 = this.astArray[j];
				if (this.switchFlag)
				{
					animObject2.RotateBy(ang2, num3);
				}
				else
				{
					animObject2.RotateBy(-ang2, num3);
				}
				this.switchFlag = !this.switchFlag;
			}
			// Swings the planets back, opposite to beat 1, over 1.25 beats instead of 0.95.
			this.pinkGas.RotateTo(-num5, num4);
			this.blueGas.RotateTo(num5, num4);
			this.pinkGas.SquishXScaleTo(0.95f + num6, num3);
			this.blueGas.SquishXScaleTo(0.95f + num6, num3);
			break;
		}
		case 4:
			this.pMoonSpr.MoonHopWithHeight(10f, num3, num);
			this.blueGasRing.RotateTo(8f + this.ringAdditionalRot, num2);
			break;
		case 5:
			if (!this.RWBeatActive)
			{
				this.blueGas.ToggleFace();
				this.pinkGas.ToggleFace();
				this.RWBeatActive = true;
			}
			{
				for (int k = 0; k < 17; k++)
				{
					AnimObject animObject3 = this.astArray[k];
					if (this.switchFlag)
					{
						// The target is taken from initialScale rather than the current scale, so
						// repeated pulses do not add up.
						animObject3.ScaleTo(animObject3.initialScale + num6, num3);
					}
					this.switchFlag = !this.switchFlag;
				}
			}
			this.pinkGas.RotateTo(0f, num3);
			this.pinkGas.SquishXScaleTo(1.1f + num6, num3);
			this.blueGas.SquishXScaleTo(1f, num3);
			// Each beat 5 steps the offset by -45: 0, -45, -90, -135, -180, then -225. Only -225
			// is below -180, so it wraps to 135.
			this.ringAdditionalRot -= 45f;
			if (this.ringAdditionalRot < -180f)
			{
				this.ringAdditionalRot = 135f;
				// The wrap adds 360 to both the offset and the ring's rotation, so their
				// difference is unchanged and the offset stays between -180 and 135.
				this.blueGasRing.rotation += 360f;
			}
			this.blueGasRing.RotateBy(-45f, num2);
			break;
		case 6:
		{
			for (int l = 0; l < 17; l++)
			{
				AnimObject animObject4 = this.astArray[l];
				if (this.switchFlag)
				{
					animObject4.ScaleTo(animObject4.initialScale + num6, num3);
				}
				this.switchFlag = !this.switchFlag;
			}
			this.blueGas.RotateTo(0f, num3);
			this.blueGas.SquishXScaleTo(1.05f + num6, num3);
			this.pinkGas.SquishXScaleTo(1f, num3);
			this.pMoonSpr.SquishXScaleTo(1.05f + num6, num3);
			break;
		}
		default:
			return;
		}
	}
}
