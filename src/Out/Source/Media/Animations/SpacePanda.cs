/// <summary>
/// Builds a panda from a body sprite, a head and four limb pivots, then offers two beat-driven
/// dances. Each limb is an "blank8px" AnimObject used as a rotating pivot, carrying a "pandaPart"
/// sprite placed along its local y-axis. Both dances use relative RotateBy and MoveBy tweens, so
/// each call adds to the current pose. rockingSwitcher flips on each call that rocks the body,
/// which alternates the direction of the sway.
/// </summary>
public class SpacePanda : AnimObject
{
	AnimObject head;
	AnimObject leftArm, rightArm, leftLeg, rightLeg;
	float centerX, centerY, armRotation1, armRotation2, legRotation1, legRotation2;
	public SpacePanda(FAtlasElement pBody) : base(pBody)
	{
		head = new AnimObject("pandaHead");
		head.SetAnchor(0.5f, -0.1f);
		head.elasticity = 1f;
		head.scale = 1f;
		head.StoreInitialShapeAndPos();
		AddChild(head);
		
		// Distances from each pivot to its part sprite: 48 for the arms, 52 for the legs.
		float b = 48f;
		float c = 52f;
		
		leftArm = new AnimObject("blank8px");
		leftArm.scaleY = 1f;
		leftArm.scaleX = 0.9f;
		leftArm.rotation = -75f;
		leftArm.elasticity = 1f;
		leftArm.StoreInitialShapeAndPos();
		FSprite arm = new FSprite("pandaPart");
		arm.y = b;
		leftArm.AddChild(arm);
		arm.scale = 0.8f;
		// Counter-rotating the part means its net angle in the panda's frame is fixed: -75 + (75 -
		// 20) = -20 here; for the right arm, 75 + (-75 + 20) = 20.
		arm.rotation = -leftArm.rotation - 20f;
		AddChild(leftArm);
		leftArm.MoveToBack();
		
		
		rightArm = new AnimObject("blank8px");
		rightArm.scaleX = 0.9f;
		rightArm.rotation = 75f;
		rightArm.elasticity = 1f;
		rightArm.StoreInitialShapeAndPos();
		AddChild(rightArm);
		rightArm.MoveToBack();
		arm = new FSprite("pandaPart");
		rightArm.AddChild(arm);
		arm.y = b;
		arm.scale = 0.8f;
		arm.rotation = -rightArm.rotation + 20f;
		
		leftLeg = new AnimObject("blank8px");
		leftLeg.scaleX = 0.9f;
		// An anchor y of -26 puts the leg's pivot far outside the blank sprite's bounds, so
		// rotation swings the leg around a distant point.
		leftLeg.SetAnchor(0.5f, -26f);
		leftLeg.rotation = 215f;
		leftLeg.elasticity = 1f;
		leftLeg.StoreInitialShapeAndPos();
		AddChild(leftLeg);
		leftLeg.MoveToBack();
		FSprite leg = new FSprite("pandaPart");
		leftLeg.AddChild(leg);
		leg.scale = 0.95f;
		// Net angle -10 degrees (215 - 215 - 10); the right leg gives 145 - 145 + 10 = 10.
		leg.rotation = -leftLeg.rotation - 10f;
		leg.y = c;

		rightLeg = new AnimObject("blank8px");
		rightLeg.scaleX = 0.9f;
		rightLeg.SetAnchor(0.5f, -26f);
		rightLeg.rotation = 145f;
		rightLeg.elasticity = 1f;
		rightLeg.StoreInitialShapeAndPos();
		AddChild(rightLeg);
		rightLeg.MoveToBack();
		leg = new FSprite("pandaPart");
		rightLeg.AddChild(leg);
		leg.scale = 0.95f;
		leg.rotation = -rightLeg.rotation + 10f;
		leg.y = c;

		InitAnimObject();
	}

	public bool rockingSwitcher { get; set; }

	public void PandaDanceOne(float beatLength, int beatType)
	{
		// Scaling uses half the beat, so the squash finishes midway while moves and rotations take
		// the full beat.
		float durationQuerter = beatLength * 0.5f;
		if(beatType == 1 || beatType==3)
		{
            ScaleYTo(initialScaleY*1.05f, durationQuerter);
			ScaleXTo(initialScaleX*0.9f, durationQuerter);
			leftArm.RotateBy(30f, beatLength);
			rightArm.RotateBy(-30f, beatLength);
			MoveBy(0f, 12f*initialScale, beatLength);
			head.MoveBy(0f, 10f, beatLength);
			
			
			// Alternates which way the body rocks and which leg kicks on each of beats 1 and 3;
			// beats 2 and 4 leave the switch alone.
			if(rockingSwitcher)
			{
				RotateBy(-10f, beatLength);
				leftLeg.RotateBy (40f, beatLength);
			}
			else
			{
				RotateBy(10f, beatLength);
				rightLeg.RotateBy (-40f, beatLength);
			}
			rockingSwitcher = !rockingSwitcher;
		}
		else
		if(beatType == 2 || beatType==4)
		{
			ScaleYTo(initialScaleY*0.9f, durationQuerter);
			ScaleXTo(initialScaleX*1.1f, durationQuerter);
		}		
	}

	/// <summary>
	/// Every call squashes the body and sways the head, both arms and the body to one side, then
	/// flips the switch so the next call sways the other way.
	/// </summary>
	public void PandaDanceTwo(float beatLength)
	{
		ScaleXTo(initialScaleX*1.1f, beatLength);
		ScaleYTo(initialScaleY*0.9f, beatLength);
		
		if(rockingSwitcher)
		{
			head.MoveBy(-12f, 0, beatLength);
			leftArm.RotateBy(-20f, beatLength);
			rightArm.RotateBy(-20f, beatLength);
			RotateBy(10f, beatLength);
		}
		else
		{
			head.MoveBy(12f, 0, beatLength);
			leftArm.RotateBy(20f, beatLength);
			rightArm.RotateBy(20f, beatLength);
			RotateBy(-10f, beatLength);
		}
		rockingSwitcher = !rockingSwitcher;
	}
}
