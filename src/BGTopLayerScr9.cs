/*
 * Builds a layer of seven planet and limb pieces, one dancing figure and sixteen drifting
 * asteroids, then animates the pieces and figure on each beat. Pieces are kept in pPartArray for
 * BeatAction. Asteroids are built from parallel tables, set drifting and not stored, so beats
 * never reach them. Beat types 1 to 4 run the figure's first dance and a squash-and-rotate cycle
 * of the pieces, with the limbs on piece 1 swinging on beats 1 and 3. Type 5 runs the second dance
 * and a rotation whose direction alternates through switchFlag.
 */
using UnityEngine;
using RXRandomExtensions;
public class BGTopLayerScr9 : BGObjectsContainerX
{
	
	private SpacePanda panda1;
	/// <summary>
	/// arm1 and leg1 hang from piece 1 and are the limbs turned on beats.
	/// </summary>
	private AnimObject leg1;
	private AnimObject arm1;
	private AnimObject leg2;

	/// <summary>
	/// The seven pieces animated together. The loops read its full length, so every slot must be
	/// filled in the constructor.
	/// </summary>
	private AnimObject[] pPartArray;
	
	public BGTopLayerScr9(Vector2 cSize) : base(cSize)
	{
		
		CalcBeatStrengthRangeFromOneTo(1.3f);

		lastBeat =0;
		switchFlag = false;
	
	    FAtlasManager _atlasManager = Futile.atlasManager;
	    FAtlasElement lightPlanetElement = _atlasManager.GetElementWithName("lightPlanet");
	    FAtlasElement darkPlanetElement = _atlasManager.GetElementWithName("darkPlanet");
	    FAtlasElement pandaPartElement = _atlasManager.GetElementWithName("pandaPart");
	
		pPartArray = new AnimObject[7];
	
		AnimObject thisPlanet = new AnimObject(lightPlanetElement);
		thisPlanet.scale = 1f;
		
		thisPlanet.rotation = 8f;
		thisPlanet.SetPosition(67f,-124f);
		thisPlanet.StoreInitialShapeAndPos();
		pPartArray[0] = thisPlanet;
		AddChild(thisPlanet);
	
			FSprite thisArm2 = new FSprite(pandaPartElement);
			thisArm2.scale = 0.55f;
			thisArm2.SetPosition(26.75f,1.75f);
			// Inserting at index 0 puts each arm at the start of the planet's child list, so it
			// draws beneath what is already there; the second insert goes beneath the first.
			thisPlanet.AddChildAtIndex(thisArm2,0);
		
			FSprite thisArm = new FSprite(pandaPartElement);
			thisArm.scale = 0.5f;
			thisArm.SetPosition(-16.25f,18.75f);
			thisPlanet.AddChildAtIndex(thisArm,0);
		
		thisPlanet = new AnimObject(darkPlanetElement);
		thisPlanet.scale = 0.95f;		
		thisPlanet.SetPosition(-94f,-70f);
		thisPlanet.rotation = -10f;
		thisPlanet.StoreInitialShapeAndPos();
		pPartArray[1] = thisPlanet;
		AddChild(thisPlanet);
	
			FSprite pPlatformSpr = new FSprite(lightPlanetElement);
			pPlatformSpr.SetPosition(15.25f,-12.75f);
			thisPlanet.AddChild(pPlatformSpr);
	
			arm1 = new AnimObject(pandaPartElement);
			arm1.rotation = -25f;
			arm1.scale = 0.7f;
			// An anchor of 1.6 sets the pivot past the sprite's edge, so beats swing the arm
			// around a point off the sprite.
			arm1.SetAnchor(1.6f,0.2f);
			arm1.StoreInitialShapeAndPos();
			thisPlanet.AddChildAtIndex(arm1,0);
		
			leg1 = new AnimObject(pandaPartElement);
			leg1.rotation = -20f;
			leg1.scale = 0.75f;
			leg1.SetAnchor(1f,1.5f);
			leg1.StoreInitialShapeAndPos();
			thisPlanet.AddChildAtIndex(leg1,0);
		
			thisPlanet = new AnimObject(darkPlanetElement);
		thisPlanet.scale = 0.9f;
		thisPlanet.rotation = -5f;
		thisPlanet.SetPosition(152f,-70f);
		thisPlanet.StoreInitialShapeAndPos();
		pPartArray[2] = thisPlanet;
		AddChild(thisPlanet);
		
			thisPlanet = new AnimObject(lightPlanetElement);
		thisPlanet.scale = 0.9f;		
		thisPlanet.SetPosition(-33f,-11f);
		thisPlanet.rotation = 5f;
		thisPlanet.StoreInitialShapeAndPos();
		pPartArray[3] = thisPlanet;
		AddChild(thisPlanet);
		
		// Slots 4 to 6 are bare limb sprites rather than planets, yet they get the same beat
		// motion.
		AnimObject thisPart = new AnimObject(pandaPartElement);
		thisPart.scale = 1f;		
		thisPart.SetPosition(51f,36f);
		thisPart.StoreInitialShapeAndPos();
		pPartArray[4] = thisPart;
		AddChild(thisPart);
	
			FSprite pPlatformSpr2 = new FSprite(lightPlanetElement);
			pPlatformSpr2.scale = 0.7f;
			pPlatformSpr2.SetPosition(16.75f,9.75f);
			thisPart.AddChild(pPlatformSpr2);
		
		thisPart = new AnimObject(pandaPartElement);
		thisPart.scale = 1f;		
		thisPart.SetPosition(97f,-192f);
		thisPart.StoreInitialShapeAndPos();
		pPartArray[5] = thisPart;
		AddChild(thisPart);
		
		
		thisPart = new AnimObject(pandaPartElement);
		thisPart.scale = 0.75f;		
		thisPart.SetPosition(-100f,76f);
		thisPart.StoreInitialShapeAndPos();
		pPartArray[6] = thisPart;
		AddChild(thisPart);

	    FAtlasElement pandaBodyElement = _atlasManager.GetElementWithName("pandaBody");
	
		panda1 = new SpacePanda(pandaBodyElement);
		panda1.SetPosition(-66f,-249f);
		panda1.rotation = -10f;
		panda1.scale = 0.88f;
		panda1.StoreInitialShapeAndPos();
		AddChild(panda1);

		// Parallel tables read by lx: the type picks the element, then come x, y and a flip flag
		// where 1 mirrors. Each table needs sixteen entries.
		int[] asteroidTypesArray = new int[]{8,4,3,9,7,7,6,6,4,4,5,5,3,9,8,3};
		float[] asteroidXPosArray = new float[]{-9.3f,230.65f,150f,174.3f,92.25f,-74.15f,-144.4f,32.65f,-193.35f,-78f,106.4f,-179.2f,-47.55f,62.25f,-229f,89.45f};
		float[] asteroidYPosArray = new float[]{217.65f,177.8f,203.45f,160.45f,190.05f,286.1f,207.2f,195.2f,244.2f,208.6f,156.95f,287.7f,270.35f,243.05f,274.35f,229.9f};
		int[] asteroidFlipsArray = new int[]{0,1,0,1,1,0,1,0,1,0,0,1,0,0,1,1};

		AnimObject temp;
		float xms;
		float yms;

		FAtlasElement asteroidElement = _atlasManager.GetElementWithName("asteroidb3");
		FAtlasElement asteroidElement2 = _atlasManager.GetElementWithName("asteroidb4");
		FAtlasElement asteroidElement3 = _atlasManager.GetElementWithName("asteroidb5");
		FAtlasElement asteroidElement4 = _atlasManager.GetElementWithName("asteroidb6");
		FAtlasElement asteroidElement5 = _atlasManager.GetElementWithName("asteroidb7");
		FAtlasElement asteroidElement6 = _atlasManager.GetElementWithName("asteroidb8");
		FAtlasElement asteroidElement7 = _atlasManager.GetElementWithName("asteroidb9");


		for(int lx = 0; lx < 16; lx++){
			// Types 3 to 9 map in order to asteroidb3 through asteroidb9; any other type falls
			// back to asteroidb3.
			switch (asteroidTypesArray[lx]) {
			case 3:
				temp = new AnimObject(asteroidElement);
				break;
			case 4:
				temp = new AnimObject(asteroidElement2);
				break;
			case 5:
				temp = new AnimObject(asteroidElement3);
				break;
			case 6:
				temp = new AnimObject(asteroidElement4);
				break;
			case 7:
				temp = new AnimObject(asteroidElement5);
				break;
			case 8:
				temp = new AnimObject(asteroidElement6);
				break;
			case 9:
				temp = new AnimObject(asteroidElement7);
				break;

			default:
				temp = new AnimObject(asteroidElement);
				break;
			}
			temp.SetPosition(asteroidXPosArray[lx], asteroidYPosArray[lx]);
			if(asteroidFlipsArray[lx]==1)
			{
				temp.flipX = true;
			}
			// Drift speed is random per asteroid. A roll of 4 gives xms 12, and yms is a quarter
			// of that, 3, plus up to 1.6 more; yms is passed negated.
			xms = RXRandom.Float(10f) + 8f;
			yms = xms * 0.25f + RXRandom.Float(1.6f);
			temp.DriftWithStep(xms,-yms);
			AddChild(temp);
		}
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)
	{
		// For a beat length of 0.5, multipliedTime is 0.475 and miniBeatTime 0.2375.
		float multipliedTime = singleBeatTime * 0.95f;
		float miniBeatTime = multipliedTime * 0.5f;
		
		// Types 1 to 4 go to the figure's first dance; lastBeat is not updated here.
		if(beatType < 5){
			panda1.PandaDanceOne(multipliedTime, beatType);
		}

		switch (beatType)
		{
		case 1:
			arm1.RotateBy(30f,multipliedTime);
		
			AnimObject temp;
			int len = pPartArray.Length;
			for(int i = 0; i < len; i++){
				temp = pPartArray[i];
				temp.SquishXScaleTo(0.95f, miniBeatTime);
				temp.RotateBy(-10f, multipliedTime);
				// The rise is 8 times the piece's initialScale, so a piece at 0.75 moves 6.
				temp.MoveBy(0f, 8*temp.initialScale, multipliedTime);
			}
			break;
		case 2:
		
			AnimObject temp2;
			int len2 = pPartArray.Length;
			for(int i = 0; i < len2; i++){
				temp2 = pPartArray[i];
				// Beats 2 and 4 widen every piece to 1.05, opposite the 0.95 squish of beats 1 and
				// 3.
				temp2.SquishXScaleTo(1.05f, miniBeatTime);
			}
		
			break;
		// Beat 3 repeats beat 1's piece motion exactly, including the -10 turn, and adds a leg1
		// swing to the arm1 swing.
		case 3:
		
		
			AnimObject temp3;
			int len3 = pPartArray.Length;
			for(int i = 0; i < len3; i++){
				temp3 = pPartArray[i];
				temp3.SquishXScaleTo(0.95f, miniBeatTime);
				temp3.RotateBy(-10f, multipliedTime);
				temp3.MoveBy(0f, 8*temp3.initialScale, multipliedTime);
			}
		
			arm1.RotateBy(30f,multipliedTime);
			leg1.RotateBy(35f,multipliedTime);
			
			break;
		case 4:
		
			AnimObject temp4;
			int len4 = pPartArray.Length;
			for(int i = 0; i < len4; i++){
				temp4 = pPartArray[i];
				temp4.SquishXScaleTo(1.05f, miniBeatTime);
			}
		
			break;
		case 5:
		
			panda1.PandaDanceTwo(multipliedTime);
		
			AnimObject temp5;
			int len5 = pPartArray.Length;
			for(int i = 0; i < len5; i++){
				temp5 = pPartArray[i];
				temp5.SquishXScaleTo(1.1f, multipliedTime);
				
					// switchFlag starts false, so the first beat 5 turns pieces by -10 and each
					// later one reverses direction. It flips once, after the loop.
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
