/*
 * Builds a layer of eight melon sprites and animates them on each beat: three two-part melons,
 * whose top half is a child of the bottom half, and five single-piece melons. The constructor
 * places every melon, collects all eight in melonArray and records their starting shapes.
 * BeatAction then chooses a move by beatType: beats 1 and 3 bounce and squish alternate melons, 2
 * and 4 lift only the melon tops, and 5 and 6 tilt alternate melons. switchFlag, switchFlag2 and
 * RWBeatActive carry over between calls, so what a beat does depends on the beats before it.
 */
using UnityEngine;

public class BGTopLayerScr20 : BGObjectsContainerX
{
	private AnimObject melonBottom1;
	private AnimObject melonTop1;
	private AnimObject melonBottom2;
	private AnimObject melonTop2;
	private AnimObject melonBottom3;
	private AnimObject melonTop3;
	private AnimObject[] melonArray;
	private bool switchFlag2;
	public BGTopLayerScr20(Vector2 cSize) : base(cSize)
	{
		CalcBeatStrengthRangeFromOneTo(1.3f);
		this.switchFlag = false;
		this.switchFlag2 = false;
		// Holds the three melon bottoms and the five single melons; the tops move with their
		// bottoms as children. Every BeatAction loop indexes slots 0 to 7, so all eight slots must
		// be filled.
		this.melonArray = new AnimObject[8];
		this.melonBottom1 = new AnimObject("melonBottom");
		base.AddChild(this.melonBottom1);
		this.melonBottom1.SetPosition(125f, 160f);
		this.melonBottom1.rotation = 4f;
		this.melonTop1 = new AnimObject("melonTop");
		this.melonBottom1.AddChild(this.melonTop1);
		this.melonTop1.SetAnchor(0.491f, 0.5f);
		// The top sits at 41% of the bottom sprite's height, in the bottom's local space. The
		// other two tops copy this value, so changing it here moves all three.
		this.melonTop1.y = this.melonBottom1.sprHeight * 0.41f;
		this.melonArray[0] = this.melonBottom1;
		this.melonBottom2 = new AnimObject("melonBottom");
		base.AddChild(this.melonBottom2);
		this.melonBottom2.SetPosition(4f, 264f);
		this.melonBottom2.rotation = -3f;
		this.melonBottom2.flipX = true;
		this.melonTop2 = new AnimObject("melonTop");
		this.melonBottom2.AddChild(this.melonTop2);
		this.melonTop2.SetAnchor(0.491f, 0.5f);
		this.melonTop2.y = this.melonTop1.y;
		this.melonArray[1] = this.melonBottom2;
		this.melonBottom3 = new AnimObject("melonBottom");
		base.AddChild(this.melonBottom3);
		this.melonBottom3.SetPosition(-126f, 100f);
		this.melonTop3 = new AnimObject("melonTop");
		this.melonBottom3.AddChild(this.melonTop3);
		this.melonTop3.SetAnchor(0.491f, 0.5f);
		this.melonTop3.y = this.melonTop1.y;
		this.melonArray[2] = this.melonBottom3;
		AnimObject animObject = new AnimObject("melon3");
		base.AddChild(animObject);
		animObject.SetPosition(37f, 32f);
		animObject.flipX = true;
		this.melonArray[3] = animObject;
		AnimObject animObject2 = new AnimObject("melon2");
		base.AddChild(animObject2);
		animObject2.SetPosition(182f, -87f);
		animObject2.flipX = true;
		animObject2.scale = 0.82f;
		animObject2.SetColorRGB(0.863f, 0.863f, 0.941f);
		this.melonArray[4] = animObject2;
		AnimObject animObject3 = new AnimObject("melon2");
		base.AddChild(animObject3);
		animObject3.SetPosition(-162f, -37f);
		animObject3.scale = 0.95f;
		this.melonArray[5] = animObject3;
		AnimObject animObject4 = new AnimObject("melon1");
		base.AddChild(animObject4);
		animObject4.scale = 0.95f;
		animObject4.SetPosition(-41f, -180f);
		this.melonArray[6] = animObject4;
		AnimObject animObject5 = new AnimObject("melon1");
		base.AddChild(animObject5);
		animObject5.SetPosition(77.35f, -275f);
		animObject5.rotation = 6f;
		animObject5.flipX = true;
		animObject5.scale = 0.87f;
		this.melonArray[7] = animObject5;
		// Runs after every position, rotation, flip and scale is set, so the stored shape is the
		// final layout.
		for (int i = 0, length = this.melonArray.Length; i < length; i++)
		{
			this.melonArray[i].StoreInitialShapeAndPos();
		}
		this.RWBeatActive = false;
	}
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)
	{
		// Beat strength is num = songLev * normM + normA, and it scales every offset below. For
		// num = 1, yDist = 10, num4 = 0.9 and num5 = 1.1; for num = 0 the squishes become 1.1 and
		// 0.8.
		float num = (float)songLev * this.normM + this.normA;
		float num2 = singleBeatTime * 0.975f;
		float num3 = singleBeatTime * 0.6f;
		float yDist = 10f * num;
		float num4 = 1.1f - 0.2f * num;
		float num5 = 0.8f + 0.3f * num;
		float num6 = singleBeatTime * 0.48f;
		switch (beatType)
		{
		case 1:
			// Leaving the beat-5/6 mode resets switchFlag, so the alternation restarts with melon
			// 0 only squishing.
			if (this.RWBeatActive)
			{
				this.switchFlag = false;
				this.RWBeatActive = false;
			}
			{
				int i = 0;
				for (; i < 8; i++)
				{
					AnimObject animObject = this.melonArray[i];
					if (this.switchFlag)
					{
						animObject.MoveBy(0f, yDist, num2);
						animObject.SquishXScaleTo(num4, num2);
					}
					else
					{
						animObject.SquishXScaleTo(num5, num6);
					}
					// Toggling once per melon makes even and odd indices do opposite moves; eight
					// toggles leave the flag where it started.
					this.switchFlag = !this.switchFlag;
				}
			}
			// This extra toggle flips the starting parity, so the melons that jumped on this beat
			// only squish on the next one.
			this.switchFlag = !this.switchFlag;
			break;
		case 2:
			// melonTop2 is a child of melonBottom2, so this lifts only the top half relative to
			// its bottom.
			this.melonTop2.MoveBy(0f, yDist * 2f, num3);
			break;
		case 3:
		{
			int j = 0;
			for (; j < 8; j++)
			{
				AnimObject animObject2 = this.melonArray[j];
				if (this.switchFlag)
				{
					animObject2.MoveBy(0f, yDist, num2);
					animObject2.SquishXScaleTo(num4, num2);
				}
				else
				{
					animObject2.SquishXScaleTo(num5, num6);
				}
				this.switchFlag = !this.switchFlag;
			}
			this.switchFlag = !this.switchFlag;
			break;
		}
		case 4:
			this.melonTop1.MoveBy(0f, yDist * 2f, num3);
			this.melonTop3.MoveBy(0f, yDist * 2f, num3);
			break;
		case 5:
			// Entering this mode sets switchFlag to false, so the first pass moves the odd-indexed
			// melons 1, 3, 5 and 7.
			if (!this.RWBeatActive)
			{
				this.switchFlag = false;
				this.RWBeatActive = true;
			}
			float num7;
			// switchFlag2 flips only here, so successive beat 5s tilt in alternating directions,
			// starting with -14 * num.
			if (this.switchFlag2)
			{
				num7 = 14f * num;
			}
			else
			{
				num7 = -14f * num;
			}
			this.switchFlag2 = !this.switchFlag2;
			{
				int k = 0;
				for (; k < 8; k++)
				{
					AnimObject animObject3 = this.melonArray[k];
					if (this.switchFlag)
					{
						animObject3.SquishXScaleTo(num5, num2);
						animObject3.RotateBy(num7, num2);
						animObject3.MoveBy(0f, yDist, num2);
					}
					this.switchFlag = !this.switchFlag;
				}
			}
			this.switchFlag = !this.switchFlag;
			break;
		case 6:
		{
			float rot;
			// switchFlag2 is read here but not flipped, so beat 6 tilts opposite to the preceding
			// beat 5. switchFlag was flipped on that beat, so beat 6 tilts the other half of the
			// melons.
			if (this.switchFlag2)
			{
				rot = 14f * num;
			}
			else
			{
				rot = -14f * num;
			}
			int l = 0;
			for (; l < 8; l++)
			{
				AnimObject animObject4 = this.melonArray[l];
				if (this.switchFlag)
				{
					animObject4.SquishXScaleTo(num5, num2);
					animObject4.RotateBy(rot, num2);
					animObject4.MoveBy(0f, yDist, num2);
				}
				this.switchFlag = !this.switchFlag;
			}
			this.switchFlag = !this.switchFlag;
			break;
		}
		default:
			return;
		}
	}
}
