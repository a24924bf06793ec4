/*
 * Builds a layer of eight planet and limb pieces, two dancing figures and limb sprites parented to
 * the pieces, then moves them on each beat in BeatAction. The constructor reuses one local for
 * every piece, stores it in piecesArray, and parents limbs to whichever piece was made just before
 * them, so statement order decides which piece carries which limb. Beat types 1 to 4 drive the
 * figures' first dance and a squash-and-rotate cycle of the pieces. Type 5 runs the second dance
 * and a rotation whose sign alternates through switchFlag.
 */
using UnityEngine;
using RXRandomExtensions;
public class BGTopLayerScr8 : BGObjectsContainerX
{
	
	private SpacePanda panda1;
	private SpacePanda panda2;
	
	/// <summary>
	/// Animated limbs. arm2 and arm3 hang from piece 2; arm1, leg2 and leg3 from piece 3; leg1 from
	/// piece 7. The limbs made as plain FSprites are never moved after setup.
	/// </summary>
	private AnimObject leg1;
	private AnimObject arm1;
	
	private AnimObject leg2;
	private AnimObject leg3;
	private AnimObject arm2;
	private AnimObject arm3;
	
	/// <summary>
	/// Holds the eight top-level pieces. The BeatAction loops use a fixed count of 8, so this
	/// length must stay 8.
	/// </summary>
	private AnimObject[] piecesArray;
	
	public BGTopLayerScr8(Vector2 cSize) : base(cSize)
	{
	
		CalcBeatStrengthRangeFromOneTo(1.2f);

		switchFlag = false;
	
	    FAtlasManager _atlasManager = Futile.atlasManager;
	    FAtlasElement lightPlanetElement = _atlasManager.GetElementWithName("lightPlanet");
	    FAtlasElement darkPlanetElement = _atlasManager.GetElementWithName("darkPlanet");
	    FAtlasElement pandaPartElement = _atlasManager.GetElementWithName("pandaPart");
	
		piecesArray = new AnimObject[8];
	
		AnimObject thisPlanet = new AnimObject(lightPlanetElement);
		thisPlanet.scale = 1f;
		
		thisPlanet.rotation = 8f;
		thisPlanet.SetPosition(-115f,44f);
		thisPlanet.StoreInitialShapeAndPos();
		AddChild(thisPlanet);	
		piecesArray[0] = thisPlanet;
	
		FSprite thisArm = new FSprite(pandaPartElement);
		thisArm.scale = 0.5f;
		thisArm.SetPosition(-26.25f,-8.25f);
		thisPlanet.AddChild(thisArm);
		// MoveToBack puts the arm at the start of the planet's child list, so it draws under the
		// planet's other children.
		thisArm.MoveToBack();
	
		thisArm = new FSprite(pandaPartElement);
		thisArm.scale = 0.55f;
		thisArm.SetPosition(11.75f,21.75f);
		thisPlanet.AddChild(thisArm);
		thisArm.MoveToBack();
	
	
		thisPlanet = new AnimObject(lightPlanetElement);
		thisPlanet.scale = 0.86f;
		
		thisPlanet.rotation = -8f;
		thisPlanet.SetPosition(73,145);
		thisPlanet.StoreInitialShapeAndPos();
		AddChild(thisPlanet);	
		piecesArray[1] = thisPlanet;

		thisPlanet = new AnimObject(darkPlanetElement);
		thisPlanet.scale = 0.9f;
		
		thisPlanet.SetPosition(108f,66f);
		thisPlanet.StoreInitialShapeAndPos();
		AddChild(thisPlanet);	
		piecesArray[2] = thisPlanet;
	
		arm2 = new AnimObject(pandaPartElement);
		arm2.scale = 0.8f;
		arm2.rotation = -20f;
		// Anchor values outside 0 to 1 set the pivot beyond the sprite's edge, so rotating this
		// arm swings it around a point off the sprite.
		arm2.SetAnchor(1.4f,0.2f);
		arm2.StoreInitialShapeAndPos();
		thisPlanet.AddChild(arm2);
		arm2.MoveToBack();
	
		arm3 = new AnimObject(pandaPartElement);
		arm3.scale = 0.8f;
		arm3.rotation = 20f;
		arm3.SetAnchor(0.25f,-0.4f);
		arm3.StoreInitialShapeAndPos();
		thisPlanet.AddChild(arm3);
		arm3.MoveToBack();
	
		thisPlanet = new AnimObject(darkPlanetElement);
		thisPlanet.scale = 0.9f;
		thisPlanet.SetPosition(-24f,-13f);
		thisPlanet.rotation = 8f;
		thisPlanet.StoreInitialShapeAndPos();
		AddChild(thisPlanet);		
		piecesArray[3] = thisPlanet;
	
			FSprite pPlatformSpr = new FSprite(lightPlanetElement);
			pPlatformSpr.scaleX = 1.1f;
			pPlatformSpr.rotation = 8f;
			pPlatformSpr.SetPosition(-5.75f,-10.75f);
			thisPlanet.AddChild(pPlatformSpr);
		
		arm1 = new AnimObject(pandaPartElement);
		arm1.rotation = 25f;
		arm1.SetAnchor(-0.35f,-0.25f);
		arm1.scale = 0.65f;
		arm1.StoreInitialShapeAndPos();
		thisPlanet.AddChild(arm1);	
		arm1.MoveToBack();
			
		leg2 = new AnimObject(pandaPartElement);
		leg2.rotation = 18;
		leg2.scale = 0.75f;
		leg2.SetAnchor(-0.25f,1.25f);
		leg2.StoreInitialShapeAndPos();
		thisPlanet.AddChild(leg2);
		leg2.MoveToBack();
	
		leg3 = new AnimObject(pandaPartElement);
		leg3.rotation = -18;
		leg3.scale = 0.7f;
		leg3.SetAnchor(1.63f,0.9f);
		leg3.StoreInitialShapeAndPos();
		thisPlanet.AddChild(leg3);
		leg3.MoveToBack();
	
		
		// Slot 4 holds a bare limb sprite rather than a planet, yet it gets the same beat motion
		// as the planets.
		thisPlanet = new AnimObject(pandaPartElement);
		thisPlanet.SetPosition(116f,-285f);
		thisPlanet.StoreInitialShapeAndPos();
		AddChild(thisPlanet);
		piecesArray[4] = thisPlanet;
	
		thisPlanet = new AnimObject(darkPlanetElement);
		thisPlanet.SetPosition(-25.5f,-220f);
		thisPlanet.scale = 0.8f;
		thisPlanet.StoreInitialShapeAndPos();
		AddChild(thisPlanet);
		piecesArray[5] = thisPlanet;
	
			FSprite pPlatformSpr2 = new FSprite(lightPlanetElement);
			pPlatformSpr2.SetPosition(-32.75f,19.25f);
			thisPlanet.AddChild(pPlatformSpr2);
	
		thisPlanet = new AnimObject(lightPlanetElement);
		thisPlanet.scale = 1f;
		thisPlanet.SetPosition(106f,-130f);
		thisPlanet.StoreInitialShapeAndPos();
		AddChild(thisPlanet);
		piecesArray[6] = thisPlanet;
	
			FSprite thisArm2 = new FSprite(pandaPartElement);
			thisArm2.scale = 0.7f;
			thisArm2.SetPosition(26.75f,1.75f);
			thisPlanet.AddChild(thisArm2);
			thisArm2.MoveToBack();
	
		thisPlanet = new AnimObject(darkPlanetElement);
		thisPlanet.scale = 0.8f;
		thisPlanet.SetPosition(-152f,-113f);
		thisPlanet.StoreInitialShapeAndPos();
		AddChild(thisPlanet);
		piecesArray[7] = thisPlanet;
		
		leg1 = new AnimObject(pandaPartElement);
		leg1.SetAnchor(-0.2f,-0.15f);
		leg1.rotation = 18;
		leg1.scale = 0.85f;
		leg1.StoreInitialShapeAndPos();
		thisPlanet.AddChild(leg1);
		leg1.MoveToBack();

	    FAtlasElement pandaBodyElement = _atlasManager.GetElementWithName("pandaBody");
		panda1 = new SpacePanda(pandaBodyElement);
		panda1.SetPosition(80,287);
		panda1.rotation = 4;
		panda1.scale = 0.9f;
		panda1.rockingSwitcher = false;
		panda1.StoreInitialShapeAndPos();
		AddChild(panda1);
	
		panda2 = new SpacePanda(pandaBodyElement);
		panda2.SetPosition(-81,194);
		panda2.rotation = 12;
		panda2.scale = 0.85f;
		panda2.rockingSwitcher = true;
		panda2.StoreInitialShapeAndPos();
		AddChild(panda2);
		
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)
	{
		// For a beat length of 0.5, multipliedTime is 0.475 and miniBeatTime 0.2375, so squishes
		// finish in half the time of moves and turns.
		float multipliedTime = singleBeatTime * 0.95f;
		float miniBeatTime = multipliedTime * 0.5f;
		
		// Beat types 1 to 4 are recorded in lastBeat and passed to both figures' first dance. Type
		// 5 uses the second dance below. Any other type reaches the switch, where no case matches.
		if(beatType < 5)
		{
			lastBeat = beatType;
			panda1.PandaDanceOne(multipliedTime, beatType);
			panda2.PandaDanceOne(multipliedTime, beatType);
		}
		
		switch (beatType)
		{
		case 1:	
			// Beats 1 and 3 turn arm1, arm2 and arm3 the same way. leg3 turns only on beat 1, and
			// leg1 and leg2 only on beat 3.
			arm1.RotateBy(-20f,multipliedTime);
			arm3.RotateBy(-20f,multipliedTime);
			arm2.RotateBy(20f,multipliedTime);
			leg3.RotateBy(35f,multipliedTime);
		
			AnimObject temp;
			for(int i = 0; i < 8; i++){
				temp = piecesArray[i];
				temp.SquishXScaleTo(0.95f, miniBeatTime);
				temp.RotateBy(-10f, multipliedTime);
				// The rise is 8 times each piece's initialScale, so a piece at 0.8 moves 6.4 while
				// one at 1 moves 8.
				temp.MoveBy(0f, 8*temp.initialScale, multipliedTime);
			}
			break;
		case 2:
		
			AnimObject temp2;
			for(int i = 0; i < 8; i++){
				temp2 = piecesArray[i];
				// Beats 2 and 4 only widen the pieces to 1.05, the counterpart to the 0.95 squish
				// of beats 1 and 3.
				temp2.SquishXScaleTo(1.05f, miniBeatTime);
			}
		
			break;
		case 3:
			leg1.RotateBy(-25f,multipliedTime);
			leg2.RotateBy(-35f,multipliedTime);
			arm1.RotateBy(-20f,multipliedTime);
			arm3.RotateBy(-20f,multipliedTime);
			arm2.RotateBy(20f,multipliedTime);
		
			AnimObject temp3;
			for(int i = 0; i < 8; i++){
				temp3 = piecesArray[i];
				temp3.SquishXScaleTo(0.95f, miniBeatTime);
				// Beat 3 turns pieces by +10, opposite to beat 1's -10.
				temp3.RotateBy(10f, multipliedTime);
				temp3.MoveBy(0f, 8*temp3.initialScale, multipliedTime);
			}
			break;
		case 4:
		
			AnimObject temp4;
			for(int i = 0; i < 8; i++){
				temp4 = piecesArray[i];
				temp4.SquishXScaleTo(1.05f, miniBeatTime);
			}
		
			break;
		case 5:
		
			panda1.PandaDanceTwo(multipliedTime);
			panda2.PandaDanceTwo(multipliedTime);
		
			AnimObject temp5;
			for(int i = 0; i < 8; i++){
				temp5 = piecesArray[i];
				temp5.SquishXScaleTo(1.1f, multipliedTime);
				
					// switchFlag flips once per beat 5, after the loop. The constructor clears it,
					// so the first beat 5 turns every piece by -10 and the next by +10.
					if(switchFlag){
						temp5.RotateBy(10f,multipliedTime);
					}
					else{
						temp5.RotateBy(-10f,multipliedTime);
					}

				
			}
		
			switchFlag = !switchFlag;
		
			break;
		}

		
	}


}
