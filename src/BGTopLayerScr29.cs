/*
 * Scatters sixteen blue asteroids with random drift and adds two ringed gas planets, then moves
 * the planets and rings per beat. The asteroids are not kept in a field, so beats never touch
 * them. BeatAction drops beats 1-4 that arrive out of order, alternates directions through
 * switchFlag, and on beat 5 toggles the planet faces once, with beat 1 toggling them back.
 */
using UnityEngine;

public class BGTopLayerScr29 : BGObjectsContainerX
{
	private Planet planet1;
	private Planet planet2;
	private AnimObject p1Ring;
	private AnimObject p2Ring;
	
	// Constructor
	public BGTopLayerScr29(Vector2 cSize) : base(cSize)
	{
		CalcBeatStrengthRangeFromOneTo(1.4f);
		
		switchFlag = false;
		
		// Sprite numbers 3-9 choose an asteroidb element; every entry here lies in that range, so
		// the default branch is not reached with this table.
		int[] asteroidIDArray 	= new int[]{8,4,3,9,7,7,6,6,4,4,5,5,3,9,8,3};
		
		float[] xMapArr			= new float[]{-9.30f,230.65f,150f,174.3f,92.25f,-74.15f,-144.4f,32.65f,
			-193.35f,-78f,106.4f,-179.2f,-47.55f,62.25f,-229f,89.45f};
		
		float[] yMapArr			= new float[]{217.65f,177.8f,203.45f,160.45f,190.05f,286.1f,207.2f,195.2f,
			244.2f,208.6f,156.95f,287.7f,270.35f,243.05f,274.35f,229.9f};
		
		int[] flipMapArr 		= new int[]{0,1,0,1,1,0,1,0,	
			1,0,0,1,0,0,1,1};
		
		FAtlasManager _manager = Futile.atlasManager;
		
		FAtlasElement _asB3 = _manager.GetElementWithName("asteroidb3");
		FAtlasElement _asB4 = _manager.GetElementWithName("asteroidb4");
		FAtlasElement _asB5 = _manager.GetElementWithName("asteroidb5");
		FAtlasElement _asB6 = _manager.GetElementWithName("asteroidb6");
		FAtlasElement _asB7 = _manager.GetElementWithName("asteroidb7");
		FAtlasElement _asB8 = _manager.GetElementWithName("asteroidb8");
		FAtlasElement _asB9 = _manager.GetElementWithName("asteroidb9");
		
		AnimObject asteroidBlue;
		float stepMin;
		float stepMax;
		
		for(int i = 0; i<16; i++)
		{
			switch(asteroidIDArray[i])
			{
			case 3:
				asteroidBlue = new AnimObject(_asB3);
				break;
			case 4:
				asteroidBlue = new AnimObject(_asB4);
				break;
			case 5:
				asteroidBlue = new AnimObject(_asB5);
				break;
			case 6:
				asteroidBlue = new AnimObject(_asB6);
				break;
			case 7:
				asteroidBlue = new AnimObject(_asB7);
				break;
			case 8:
				asteroidBlue = new AnimObject(_asB8);
				break;
			case 9:
				asteroidBlue = new AnimObject(_asB9);
				break;
			default:
				asteroidBlue = new AnimObject(_asB3);
				break;
			}
			
			asteroidBlue.SetPosition(xMapArr[i],yMapArr[i]);
			if(flipMapArr[i] == 1)
			{
				asteroidBlue.flipX = true;
			}
			// Random for each asteroid: stepMin falls between 8 and 18, and stepMax is a quarter
			// of it plus up to 1.6, so a stepMin of 12 gives 3 to 4.6.
			stepMin	= RXRandom.Float(10)+8;
			stepMax	= stepMin*0.25f+RXRandom.Float(1.6f);
			
			asteroidBlue.DriftWithStep(stepMin,stepMax);
			AddChild(asteroidBlue);
		}
		
		planet1 = new Planet("yellowGas",IsPlanetAwake(),0,false);
		planet1.SetPosition(-77,-2);
		planet1.scale = 0.87f*hdScale;
		planet1.flipX = true;
		AddChild(planet1);
		
		p1Ring = new AnimObject("bigRings2");
		p1Ring.SetColorRGB(0.55f,0.451f,0.451f);
		p1Ring.alpha = 0.75f;
		p1Ring.elasticity = 0.9f;
		p1Ring.flipY = true;
		// Each ring is a child of its planet, so it follows the planet's hops, shifts and
		// squishes; BeatAction only rotates it.
		planet1.AddChild(p1Ring);
		
		planet2 = new Planet("tealGas",IsPlanetAwake(),0,true);
		planet2.SetPosition(89,-213);
		planet2.scale = 0.74f*hdScale;
		planet2.flipX = true;
		AddChild(planet2);
		
		p2Ring = new AnimObject("bigRings2");
		p2Ring.alpha = 0.75f;
		p2Ring.SetColor(GamePlay.planetDkBlue);
		p2Ring.elasticity = 0.9f;
		planet2.AddChild(p2Ring);
		
		// Stored only after the rings are attached and every planet property is set.
		planet1.StoreInitialShapeAndPos();
		p1Ring.StoreInitialShapeAndPos();
		
		planet2.StoreInitialShapeAndPos();
		p2Ring.StoreInitialShapeAndPos();

		planet1.xMoveElastic = false;
		planet2.xMoveElastic = false;
		
		RWBeatActive = false;

		lastBeat = 0;
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)
	{
		// While lastBeat is below 4, a beat not greater than it is ignored; cases 2 and 4 do
		// nothing but advance lastBeat for this check.
		if((lastBeat < 4) & (beatType <= lastBeat))
		{
			return;
		}
		
		// With sizeA 1.2: stepA 9.6 and sqA 0.24, so beat 1 squishes to 0.86, beat 3 to 1.14, and
		// beat 3 shifts each planet 9.6 from its stored x.
		float sizeA	= normM*songLev+normA;
		float sbtA	= singleBeatTime*0.95f;
		float sbtC	= singleBeatTime*0.65f;
		float sqA	= 0.2f*sizeA;
		float stepA	= 8*sizeA;
		
		switch(beatType)
		{
		case 1:
			if(RWBeatActive)
			{
				planet1.ToggleFace();
				planet2.ToggleFace();
				RWBeatActive = false;
			}
			
			float rotA;
			// Beat 1 does not flip switchFlag; beats 3 and 6 do, so the ring direction here
			// depends on how many of those ran.
			if(switchFlag)
				rotA = 15;
			else
				rotA = -15;
			
			p1Ring.RotateBy(rotA,sbtC);
			planet1.SquishXScaleTo(1.1f-sqA,sbtC);
			planet1.MoveBy(0,stepA,sbtC);
			
			p2Ring.RotateBy(-rotA,sbtC);
			planet2.SquishXScaleTo(1.1f-sqA,sbtC);
			planet2.MoveBy(0,stepA,sbtC);
			
			lastBeat = 1;
			break;
		case 2:
			lastBeat = 2;
			break;
		case 3:
			if(switchFlag)
			{
				// MoveTo is absolute from the stored initial position, so repeated beat 3s swing
				// each planet between two fixed x positions, always opposite each other.
				planet1.MoveTo(planet1.initialPosX+stepA,planet1.initialPosY,sbtC);
				planet2.MoveTo(planet2.initialPosX-stepA,planet2.initialPosY,sbtC);
			}
			else
			{
				planet1.MoveTo(planet1.initialPosX-stepA,planet1.initialPosY,sbtC);
				planet2.MoveTo(planet2.initialPosX+stepA,planet2.initialPosY,sbtC);
			}
			planet1.SquishXScaleTo(0.9f+sqA,sbtC);
			planet2.SquishXScaleTo(0.9f+sqA,sbtC);
			switchFlag = !switchFlag;
			lastBeat = 3;
			break;
		case 4:
			lastBeat = 4;
			break;
		case 5:
			if(!RWBeatActive)
			{
				planet1.ToggleFace();
				planet2.ToggleFace();
				RWBeatActive = true;
			}
			
			planet1.MoonHopWithHeight(stepA,sbtA,sizeA);
			planet2.MoonHopWithHeight(stepA,sbtA,sizeA);
			break;
		case 6:
			if(switchFlag)
			{
				p1Ring.RotateBy(10f*sizeA,sbtC);
				p2Ring.RotateBy(-10f*sizeA,sbtC);
			}
			else
			{
				p1Ring.RotateBy(-10f*sizeA,sbtC);
				p2Ring.RotateBy(10f*sizeA,sbtC);
			}			
			switchFlag = !switchFlag;
			break;
		default:
			break;
		}
	}
}
