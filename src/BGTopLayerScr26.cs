/*
 * Builds a scene of drifting asteroid sprites, two heads, two planets, a ring and two orbiting
 * moons, then animates them on each beat. The constructor places each object, adds it to this
 * container and calls StoreInitialShapeAndPos on it once its transform is set. BeatAction sizes
 * its moves from the base-class normM and normA and alternates directions through the shared
 * switchFlag. Beat 5 toggles the planet faces and beat 1 toggles them back, with RWBeatActive
 * making sure each switch happens once.
 */
using UnityEngine;

public class BGTopLayerScr26 : BGObjectsContainerX
{
    /// <summary>
    /// Filled by the constructor and walked by index in BeatAction; every loop over it runs exactly
    /// 11 times.
    /// </summary>
    private AnimObject[] pasteroidArray;
	private AnimObject head1;
	private AnimObject head2;

	private Planet planet1;
	private Planet planet2;
	private AnimObject planetRing;

	private Satellite pMoon1;
	private Satellite pMoon2;

	private AnimObject pMoon1Spr;
	private AnimObject pMoon2Spr;

	private FSprite moon1Face;
	private FSprite moon2Face;
	
	// Constructor
	public BGTopLayerScr26(Vector2 cSize) : base(cSize)
	{
		CalcBeatStrengthRangeFromOneTo(1.3f);
		
		// Parallel tables: index i of each one describes asteroid i (sprite number, rotation, flip
		// flag, scale, x, y).
		int[] pasteroidIDArray 	= new int[]{3,5,7,6,1,8,4,2,6,1,2,2};
		float[] pRotationArray	= new float[]{0f,15,10f,0f,5f,10f,10f,20f,5f,0f,-23f,-5f};
		int[] pFlipXArray 		= new int[]{0,1,0,0,0,0,0,1,0,0,0,1};
		float[] pScaleArray 	= new float[]{1f,1f,0.85f,0.9f,1f,1f,1f,1f,1f,1f,0.6f,1f};
		float[] pPosXArray 		= new float[]{-276.05f,-248.2f,-157.75f,-155.95f,-99.30f,-44.35f,-40f,
			19.95f,94.6f,122.4f,155.95f,282.95f};
		float[] pPosYArray 		= new float[]{-254.45f,-214.15f,-218.85f,-134.30f,-224.9f,-152.5f,-247.15f,
			-115.95f,-108.4f,-151.2f,-129.45f,-97.35f};
		
		pasteroidArray = new AnimObject[11];
		AnimObject pasteroid;
		// The heads and every asteroid share these DriftWithStep arguments, -12 and -2.
		float stepMin	= -12;
		float stepMax	= -2;
		
		for(int i = 0; i<11; i++)
		{
			pasteroid = new AnimObject("pasteroid"+pasteroidIDArray[i]);
			pasteroid.SetPosition(pPosXArray[i],pPosYArray[i]);
			pasteroid.rotation = pRotationArray[i];
			if(pFlipXArray[i] == 1)
				pasteroid.flipX = true;
			pasteroid.scale = pScaleArray[i];
			AddChild(pasteroid);
			pasteroid.DriftWithStep(stepMin,stepMax);
			
			pasteroidArray[i] = pasteroid;
			
			// Called last, after position, rotation, flip, scale and drift are set, so what it
			// records reflects this configuration.
			pasteroid.StoreInitialShapeAndPos();
		}
		
		head1 = new AnimObject("moai1");
		head1.SetPosition(197f,-59);
		head1.rotation = 5;
		head1.DriftWithStep(stepMin,stepMax);
		head1.StoreInitialShapeAndPos();
		
		head2 = new AnimObject("moai2");
		head2.SetPosition(52f,-172);
		head2.rotation = 10;
		head2.DriftWithStep(stepMin,stepMax);
		head2.StoreInitialShapeAndPos();
		
		AddChild(head1);
		AddChild(head2);
		
		// Centre shared by planet1 and both satellites, which are built around this same point.
		Vector2 cPos = new Vector2(110f,245f);
		
		planet1 = new Planet("greenGas",IsPlanetAwake(),1,false);
		planet1.SetPosition(cPos);
		planet1.scale = 0.7f*hdScale;
		planet1.rotation = -10f;
		planet1.StoreInitialShapeAndPos();
		AddChild(planet1);
		
		pMoon1 = new Satellite("tealMoon",cPos,125f,0.8f,-25f,0.12f,0f,false,true,
		                             Futile.white);
		// BeatAction squishes and hops this puppet sprite rather than the satellite itself, and
		// the sprite also parents the moon face.
		pMoon1Spr = pMoon1.AccessPuppetSprite();
		pMoon1Spr.scale = 0.54f*hdScale;
		pMoon1Spr.StoreInitialShapeAndPos();
		AddChild(pMoon1);
		
		// Same arguments as pMoon1 apart from the sprite name and the 90f value; its sprite scale
		// below also differs.
		pMoon2 = new Satellite("blueMoonL",cPos,125f,0.8f,-25f,0.12f,90f,false,true,
		                             Futile.white);
		pMoon2Spr = pMoon2.AccessPuppetSprite();
		pMoon2Spr.scale = 0.5f*hdScale;
		pMoon2Spr.StoreInitialShapeAndPos();
		AddChild(pMoon2);
		
		planet2 = new Planet("earthLike",IsPlanetAwake(),2,false);
		planet2.SetPosition(-91f,86f);
		planet2.scale = 0.84f*hdScale;
		planet2.rotation = 4f;
		planet2.StoreInitialShapeAndPos();
		AddChild(planet2);
		
		planetRing = new AnimObject("bigRings2");
		planetRing.SetColorRGB(0.6f,0.55f,1f);
		planetRing.rotation = 0f;
		planetRing.alpha = 0.75f;
		planetRing.elasticity = 0f;
		planetRing.flipY = true;
		// As a child of planet2 the ring follows planet2's moves and squishes; BeatAction only
		// rotates it, to an absolute angle of plus or minus 10*sizeA.
		planet2.AddChild(planetRing);
		
		planet2.xMoveElastic = false;
		planet1.xMoveElastic = false;
		planetRing.elasticity = 0f;
		
		// Both faces start awake; BeatAction swaps each element between moonWakeFace and
		// moonSleepFace so the hopping moon shows the sleep face.
		moon1Face = new FSprite(GamePlay.moonWakeFace);
		moon1Face.scale = 0.5f;
		moon1Face.alpha = moonFaceOpac;
		pMoon1Spr.AddChild(moon1Face);
		
		moon2Face = new FSprite(GamePlay.moonWakeFace);
		moon2Face.scale = 0.6f;
		moon2Face.alpha = moonFaceOpac;
		pMoon2Spr.AddChild(moon2Face);
		
		// False means the planet faces are as constructed; beat 5 toggles them and sets this true,
		// and beat 1 toggles them back and clears it.
		RWBeatActive = false;
	}

	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)
	{
		// With singleBeatTime 0.5 and sizeA 1: sbtA 0.48, sbtB 0.24, sbtC 0.95, sbtD 0.375, stepA
		// 6, stepB 8, hopA 12 and sqEff 0.2, so moons squish to 1.2 and planets to 1.1.
		float sbtA	= singleBeatTime*0.96f;
		float sbtB	= singleBeatTime*0.48f;
		float sbtC	= singleBeatTime*1.9f;
		float sbtD	= singleBeatTime*0.75f;
		float sizeA	= normM*songLev+normA;
		float stepA	= 6*sizeA;
		float stepB	= 8*sizeA;
		float hopA 	= stepA*2;
		float sqEff = 0.2f*sizeA;
		
		AnimObject pasteroid;
		
		switch(beatType)
		{
		case 1:
			if(RWBeatActive)
			{
				planet1.ToggleFace();
				planet2.ToggleFace();
				RWBeatActive = false;
			}
			head2.MoveBy(0,-stepA,sbtD);
			
			pMoon1Spr.elasticity = 0.1f;
			pMoon1Spr.SquishXScaleTo(1f+sqEff,sbtC);
			moon1Face.element = GamePlay.moonWakeFace;
			
			pMoon2Spr.elasticity = 1;
			pMoon2Spr.MoonHopWithHeight(hopA,sbtD,1f);
			moon2Face.element = GamePlay.moonSleepFace;
			
			// Neighbouring asteroids turn opposite ways; eleven toggles leave switchFlag inverted
			// after every loop here, including those in cases 3, 5 and 6, so which asteroids turn
			// positively depends on how many loops ran before.
			for(int i = 0; i<11; i++)
			{
				pasteroid = pasteroidArray[i];
				if(switchFlag)
					pasteroid.RotateBy(stepB,sbtA);					
				else
					pasteroid.RotateBy(-stepB,sbtA);
				
				switchFlag = !switchFlag;
			}
			
			planet2.SquishXScaleTo(0.9f+sqEff,sbtA);
			// A drop of hopA over sbtA plus a sideways shift over the longer sbtC; the two planets
			// shift opposite ways, and beat 3 reverses both.
			planet2.MoveBy(0,-hopA,sbtA);
			planet2.MoveBy(-hopA,0,sbtC);
			planetRing.RotateTo(10f*sizeA,sbtA);
			
			planet1.SquishXScaleTo(0.9f+sqEff,sbtA);
			planet1.MoveBy(0f,-hopA,sbtA);
			planet1.MoveBy(hopA,0,sbtC);
			break;
		case 3:
			pMoon1Spr.elasticity = 1;
			pMoon1Spr.MoonHopWithHeight(hopA,sbtD,1f);
			moon1Face.element = GamePlay.moonSleepFace;

			pMoon2Spr.elasticity = 0.1f;
			pMoon2Spr.SquishXScaleTo(1f+sqEff,sbtC);
			moon2Face.element = GamePlay.moonWakeFace;
			
			for(int i = 0; i<11; i++)
			{
				pasteroid = pasteroidArray[i];
				if(switchFlag)
					pasteroid.RotateBy(-stepB,sbtA);					
				else
					pasteroid.RotateBy(stepB,sbtA);
				
				switchFlag = !switchFlag;
			}
			
			planet2.SquishXScaleTo(0.9f+sqEff,sbtA);
			planet2.MoveBy(0,-hopA,sbtA);
			planet2.MoveBy(hopA,0,sbtC);
			planetRing.RotateTo(-10f*sizeA,sbtA);
			
			planet1.SquishXScaleTo(0.9f+sqEff,sbtA);
			planet1.MoveBy(0f,-hopA,sbtA);
			planet1.MoveBy(-hopA,0,sbtC);
			head1.MoveBy(0,-stepA,sbtD);
			break;
		case 5:
			if(!RWBeatActive)
			{
				planet1.ToggleFace();
				planet2.ToggleFace();
				RWBeatActive = true;
			}
			// Set on each beat 5; no other beat in this method changes it.
			planet1.xMoveElastic = true;
			planet2.xMoveElastic = true;
			
			for(int i = 0; i<11; i++)
			{
				pasteroid = pasteroidArray[i];
				// Only every other asteroid lifts, by stepA over the shorter sbtB.
				if(switchFlag)
					pasteroid.MoveBy(0,stepA,sbtB);					
				switchFlag = !switchFlag;
			}
			head1.RotateBy(-10f*sizeA,sbtA);
			
			pMoon1Spr.elasticity = 1;
			pMoon2Spr.elasticity = 1;
			
			pMoon1Spr.SquishXScaleTo(0.95f+sqEff,sbtA);
			planet2.SquishXScaleTo(0.95f+sqEff,sbtA);
			planet2.MoveBy(0,-hopA,sbtA);
			break;
		case 6:
			for(int i = 0; i<11; i++)
			{
				pasteroid = pasteroidArray[i];
				if(switchFlag)
					pasteroid.MoveBy(0,stepA,sbtB);					
				switchFlag = !switchFlag;
			}
			planet1.SquishXScaleTo(0.95f+sqEff,sbtA);
			planet1.MoveBy(0f,-hopA,sbtA);
			
			head2.RotateBy(-10f*sizeA,sbtA);
			pMoon2Spr.SquishXScaleTo(0.95f+sqEff,sbtA);
			break;
		default:
			break;
		}
	}
}
