/*
 * Builds a layer of four dancing manatees, each riding in a blank-sprite holder near one corner,
 * and two gas planets set up as Satellites around one shared centre, then animates them by beat
 * type. Every beat first passes its timing and a vertical position to each manatee's DanceAction.
 * The beat-type cases then slide the holders sideways and hop, squish or dip the planets. Beat 1
 * resumes the planets' orbit and beat 5 pauses it. The class swaps the planets' face images
 * itself, and planetAwake with RWBeatActive pairs a swap on beat 5 with the swap back on the next
 * beat 1.
 */
using UnityEngine;

public class BGTopLayerScr25 : BGObjectsContainerX
{

	
	/// <summary>
	/// These holders carry the manatees. Moving a holder moves its manatee, which keeps the
	/// sideways travel separate from the manatee's own dance motion.
	/// </summary>
	private AnimObject mHolder1;
	private AnimObject mHolder2;
	private AnimObject mHolder3;
	private AnimObject mHolder4;

	private SpaceManatee manatee1;
	private SpaceManatee manatee2;
	private SpaceManatee manatee3;
	private SpaceManatee manatee4;
	private SpaceManatee manatee5;
	private SpaceManatee manatee6;
	
	private Satellite p1;
	private Satellite p2;
	private AnimObject p1Spr;
	private AnimObject p2Spr;
	
	
	private FSprite p1Face;
	private FSprite p2Face;

	private FAtlasElement pFaceWake;
	private FAtlasElement pFaceSleep;

	/// <summary>
	/// This tracks the current face image of both planets. It is needed because the faces are plain
	/// FSprites that are swapped by element.
	/// </summary>
	private bool planetAwake;
	
	public BGTopLayerScr25(Vector2 cSize): base(cSize)
	{
		
		CalcBeatStrengthRangeFromOneTo(1.3f);

		FAtlasManager a = Futile.atlasManager;
		FAtlasElement blank = a.GetElementWithName("blank8px");
		// Holders 1 and 2 sit at y -200 and holders 3 and 4 at y 200, mirrored about the origin.
		mHolder1 = new AnimObject(blank);
		mHolder1.SetPosition(-130f, -200);
		mHolder2 = new AnimObject(blank);
		mHolder2.SetPosition(130f, -200);
		mHolder3 = new AnimObject(blank);
		mHolder3.SetPosition(-130, 200);
		mHolder4 = new AnimObject(blank);
		mHolder4.SetPosition(130f, 200f);
		
		mHolder1.xMoveElastic = false;
		mHolder2.xMoveElastic = false;
		mHolder3.xMoveElastic = false;
		mHolder4.xMoveElastic = false;
		
		mHolder1.StoreInitialShapeAndPos();
		mHolder2.StoreInitialShapeAndPos();
		mHolder3.StoreInitialShapeAndPos();
		mHolder4.StoreInitialShapeAndPos();
		
		float modWidth = 260;
		mHolder1.XPosLimit = modWidth;
		mHolder2.XPosLimit = modWidth;
		mHolder3.XPosLimit = modWidth;
		mHolder4.XPosLimit = modWidth;
		
		mHolder1.overallMoveGradient = 0;
		mHolder2.overallMoveGradient = 0;
		mHolder3.overallMoveGradient = 0;
		mHolder4.overallMoveGradient = 0;
		
		AddChild(mHolder1);
		AddChild(mHolder2);
		AddChild(mHolder3);
		AddChild(mHolder4);
		
		int mScaling = 2; //1 = small 2 = big
		
		manatee1 = new SpaceManatee(1, mScaling, 1f, false);
		manatee2 = new SpaceManatee(1, mScaling, 1f, false);
		manatee3 = new SpaceManatee(2, mScaling, 1f, true);
		manatee4 = new SpaceManatee(2, mScaling, 1f, true);
		
		manatee1.StoreInitialShapeAndPos();
		manatee2.StoreInitialShapeAndPos();
		manatee3.StoreInitialShapeAndPos();
		manatee4.StoreInitialShapeAndPos();
		
		mHolder1.AddChild(manatee1);
		mHolder2.AddChild(manatee2);
		mHolder3.AddChild(manatee3);
		mHolder4.AddChild(manatee4);

		Vector2 c1 = new Vector2(0, -30);

		// Both planets use centre c1 and radius 90, and they are given 0 and 180 in the argument
		// where the other layer's moons get 0, 90, 180 and 270.
		p1 = new Satellite("tealGas", c1, 90, 0.9f, 0, 0, 0, false, false, Futile.white);
		p1Spr = p1.AccessPuppetSprite();
		p1Spr.scale = 0.74f * hdScale;
		p1Spr.StoreInitialShapeAndPos();
		AddChild(p1);
		
		pFaceSleep = a.GetElementWithName("sleepFace1");
		pFaceWake = a.GetElementWithName("wakeFace1");
		// The starting face is read once here; later beats flip this field rather than calling
		// IsPlanetAwake again.
		planetAwake = IsPlanetAwake();
		
		p2 = new Satellite("pinkGas", c1, 90, 0.9f, 0, 0, 180, false, false, Futile.white);
		p2Spr = p2.AccessPuppetSprite();
		p2Spr.scale = 0.74f * hdScale;
		p2Spr.StoreInitialShapeAndPos();
		AddChild(p2);
		p2.MoveToBack();

		if (planetAwake) {
			p2Face = new FSprite(pFaceWake);
			p1Face = new FSprite(pFaceWake);
		}else {
			p2Face = new FSprite(pFaceSleep);
			p1Face = new FSprite(pFaceSleep);
		}
		
		p1Face.scale = 0.45f;
		p1Face.y = p1Spr.sprHeight * 0.03f;
		p1Spr.AddChild(p1Face);
		
		p2Face.scale = 0.5f;
		p2Spr.AddChild(p2Face);
		
		RWBeatActive = false;
	}

	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)
	{
		
		float levelMod = (songLev * normM) + normA;
		// The full-beat timing here lasts 1.95 beats, so each holder slide is still running when
		// the next beat arrives.
		float animSquishFullbeatTiming = singleBeatTime * 1.95f;
		float animSquishHalfbeatTiming = singleBeatTime * 0.9f;
		float animSquishHalfbeatTiming2 = singleBeatTime * 0.5f;
		
		float animPlanetYMove = 16;
		
		// Only holder 1's y is read. The bottom manatees get parentYPos plus that y and the top
		// pair get parentYPos minus it, so at the start positions they receive parentYPos - 200
		// and parentYPos + 200.
		float actualOy = mHolder1.y;

		manatee1.DanceAction(singleBeatTime, beatType, parentYPos + actualOy);
		manatee2.DanceAction(singleBeatTime, beatType, parentYPos + actualOy);
		manatee3.DanceAction(singleBeatTime, beatType, parentYPos - actualOy);
		manatee4.DanceAction(singleBeatTime, beatType, parentYPos - actualOy);
		
		float mx1 = 25;
		float mx2 = 15;
		
		switch (beatType)
		{
			//beat one
		case 1:
		
			if (RWBeatActive)
			{
				// Both faces flip together and the new state is recorded, once per beat-5 and
				// beat-1 pair.
				if (planetAwake) 
				{
					p1Face.element = pFaceSleep;
					p2Face.element = pFaceSleep;
					planetAwake = false;
				}else
				{
					p1Face.element = pFaceWake;
					p2Face.element = pFaceWake;
					planetAwake = true;
				}
				RWBeatActive = false;				
			}
		
			// The bottom holders slide right and the top holders slide left, by 25 here and by 15
			// on beat 3.
			mHolder1.MoveBy(mx1, 0, animSquishFullbeatTiming);
			mHolder2.MoveBy(mx1, 0, animSquishFullbeatTiming);
			mHolder3.MoveBy(-mx1, 0, animSquishFullbeatTiming);
			mHolder4.MoveBy(-mx1, 0, animSquishFullbeatTiming);
			
			p1.orbitPaused = false;
			p2.orbitPaused = false;
			
			p1Spr.MoonHopWithHeight(animPlanetYMove, animSquishHalfbeatTiming, levelMod);
			break;
			
		case 2:
			
			p1Spr.SquishXScaleTo(0.85f + 0.2f * levelMod, animSquishHalfbeatTiming2);
			
			break;
		case 3:
			
			mHolder1.MoveBy(mx2, 0, animSquishFullbeatTiming);
			mHolder2.MoveBy(mx2, 0, animSquishFullbeatTiming);
			// Only the bottom holders rise by 8 on this beat.
			mHolder1.MoveBy(0, 8, animSquishHalfbeatTiming);
			mHolder2.MoveBy(0, 8, animSquishHalfbeatTiming);
			
			mHolder3.MoveBy(-mx2, 0, animSquishFullbeatTiming);
			mHolder4.MoveBy(-mx2, 0, animSquishFullbeatTiming);
			
			p2Spr.MoonHopWithHeight(animPlanetYMove, animSquishHalfbeatTiming, levelMod);
			break;
		
			
		case 4:
			p2Spr.SquishXScaleTo(0.85f + 0.2f * levelMod, animSquishHalfbeatTiming2);
			
			break;

		case 5:

			if (!RWBeatActive)
			{
				if (planetAwake) 
				{
					p1Face.element = pFaceSleep;
					p2Face.element = pFaceSleep;
					planetAwake = false;
				}else
				{
					p1Face.element = pFaceWake;
					p2Face.element = pFaceWake;
					planetAwake = true;
				}
				RWBeatActive = true;		
			}
			// Both orbits pause until the next beat 1 resumes them.
			p1.orbitPaused = true;
			p2.orbitPaused = true;

			// The dip scales with levelMod, for example -8 at levelMod 1, and beat 6 does the same
			// for p2.
			p1Spr.MoveBy(0, -8 * levelMod, animSquishHalfbeatTiming);
			p1Spr.SquishXScaleTo(0.95f + 0.2f * levelMod, animSquishHalfbeatTiming);
		
			break;
		case 6:
			p2Spr.MoveBy(0, -8 * levelMod, animSquishHalfbeatTiming);
			p2Spr.SquishXScaleTo(0.95f + 0.2f * levelMod, animSquishHalfbeatTiming);
			
			break;
			
		} 

	}



}
