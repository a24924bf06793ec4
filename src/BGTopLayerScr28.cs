/*
 * Builds a scene of eight planet pieces, some carrying panda limbs, plus three dancing panda
 * bodies, and animates them per beat. Beats 1-4 run each panda's first dance with the beat number,
 * beat 5 runs the second dance for pandas 1 and 3, and beat 6 runs it for panda 2. The pieces in
 * piecesArray squish, tilt and lift together, while the named limbs, children of particular
 * pieces, rotate around pivots set by their anchors.
 */
using UnityEngine;

public class BGTopLayerScr28 : BGObjectsContainerX
{
	private SpacePanda panda1;
	private SpacePanda panda2;
	private SpacePanda panda3;
	
	private AnimObject leg1;
	private AnimObject arm1;
	private AnimObject leg2;
	private AnimObject leg3;
	private AnimObject arm2;
	private AnimObject arm3;
	
	/// <summary>
	/// Indexes 0-7 in build order; index 4 is a bare panda part and the rest are light or dark
	/// planets.
	/// </summary>
	private AnimObject[] piecesArray;
	
	// Constructor
	public BGTopLayerScr28(Vector2 cSize) : base(cSize)
	{
		CalcBeatStrengthRangeFromOneTo(1.25f);
		
		switchFlag = false;
		
		FAtlasManager _manager = Futile.atlasManager;
		
		FAtlasElement _pLight = _manager.GetElementWithName("lightPlanet");
		FAtlasElement _pDark = _manager.GetElementWithName("darkPlanet");
		FAtlasElement _pPart = _manager.GetElementWithName("pandaPart");
		FAtlasElement _pBody = _manager.GetElementWithName("pandaBody");
		
		piecesArray = new AnimObject[8];
		
		AnimObject planet;
		
		FSprite spr;
		
		planet = new AnimObject(_pLight);
		planet.scale = 0.9f;
		planet.rotation = 8;
		planet.SetPosition(120,-228);
		planet.StoreInitialShapeAndPos();
		AddChild(planet);
			piecesArray[0] = planet;
			spr = new FSprite(_pPart);
			spr.scale = 0.5f;
			spr.SetPosition(-26.25f,-8.25f);
			planet.AddChild(spr);
			// MoveToBack puts the part behind the planet sprite within its parent, so it shows
			// from under the planet.
			spr.MoveToBack();
			
			spr = new FSprite(_pPart);
			spr.scale = 0.55f;
			spr.SetPosition(11.75f,21.75f);
			planet.AddChild(spr);
			spr.MoveToBack();

		
		planet = new AnimObject(_pLight);
		planet.scale = 0.86f;
		planet.rotation = -10;
		planet.SetPosition(-112,45);
		planet.StoreInitialShapeAndPos();
		AddChild(planet);
		piecesArray[1] = planet;
		
		planet = new AnimObject(_pDark);
		planet.scale = 0.8f;
		planet.SetPosition(-143,-19);
		planet.StoreInitialShapeAndPos();
		AddChild(planet);
		piecesArray[2] = planet;
		
			arm2 = new AnimObject(_pPart);
			arm2.scale = 0.8f;
			arm2.rotation = -10;
			// Anchors outside 0..1 place the pivot beyond the sprite's edge, so rotating the limb
			// swings it around a point outside its own bounds.
			arm2.SetAnchor(-0.52f,0.4f);
			arm2.StoreInitialShapeAndPos();
			planet.AddChild(arm2);
			arm2.MoveToBack();

			arm3 = new AnimObject(_pPart);
			arm3.scale = 0.8f;
			arm3.rotation = 10;
			arm3.SetAnchor(1.3f,-0.1f);
			arm3.StoreInitialShapeAndPos();
			planet.AddChild(arm3);
			arm3.MoveToBack();
			
		planet = new AnimObject(_pDark);
		planet.scale = 0.9f;
		planet.SetPosition(165,-84);
		planet.rotation = 12;
		planet.StoreInitialShapeAndPos();
		AddChild(planet);
		piecesArray[3] = planet;
		
		// Plain overlay sprite on piece 3; the limbs added after it are moved to the back, behind
		// both this overlay and the dark planet.
		spr = new FSprite(_pLight);
		spr.scaleX = 1.1f;
		spr.rotation = 8;
		spr.SetPosition(-5.75f,-10.75f);
		planet.AddChild(spr);

			arm1 = new AnimObject(_pPart);
			arm1.rotation = 25;
			arm1.SetAnchor(-0.35f,-0.25f);
			arm1.scale = 0.65f;
			arm1.StoreInitialShapeAndPos();
			planet.AddChild(arm1);
			arm1.MoveToBack();
			
			leg2 = new AnimObject(_pPart);
			leg2.rotation = 18;
			leg2.scale = 0.75f;
			leg2.SetAnchor(-0.25f,1.25f);
			leg2.StoreInitialShapeAndPos();
			planet.AddChild(leg2);
			leg2.MoveToBack();
			
			leg3 = new AnimObject(_pPart);
			leg3.rotation = -18;
			leg3.scale = 0.7f;
			leg3.SetAnchor(1.63f,0.90f);
			leg3.StoreInitialShapeAndPos();
			planet.AddChild(leg3);
			leg3.MoveToBack();

		
		planet = new AnimObject(_pPart);
		planet.SetPosition(-26,-200);
		planet.scale = 0.8f;
		planet.StoreInitialShapeAndPos();
		AddChild(planet);
		piecesArray[4] = planet;
		
		planet = new AnimObject(_pDark);
		planet.SetPosition(-92,-266);
		planet.scale = 0.8f;
		planet.StoreInitialShapeAndPos();
		AddChild(planet);
		piecesArray[5] = planet;
		
		planet = new AnimObject(_pLight);
		planet.scale = 1f;
		planet.SetPosition(-145,-130);
		planet.StoreInitialShapeAndPos();
		AddChild(planet);
		piecesArray[6] = planet;
		
		spr = new FSprite(_pPart);
		spr.scale = 0.7f;
		spr.SetPosition(26.75f,1.75f);
		planet.AddChild(spr);
		spr.MoveToBack();
		
		planet = new AnimObject(_pDark);
		planet.scale = 0.8f;
		planet.SetPosition(35,-54);
		planet.StoreInitialShapeAndPos();
		AddChild(planet);
		piecesArray[7] = planet;
		
			leg1 = new AnimObject(_pPart);
			leg1.SetAnchor(1.2f,-0.15f);
			leg1.rotation = -10;
			leg1.scale = 0.85f;
			leg1.StoreInitialShapeAndPos();
			planet.AddChild(leg1);
			leg1.MoveToBack();
		
		panda1 = new SpacePanda(_pBody);
		panda1.SetPosition(122,56);
		panda1.rotation = -10;
		panda1.scale = 0.82f;
		panda1.rockingSwitcher = true;
		panda1.StoreInitialShapeAndPos();
		AddChild(panda1);
		
		panda2 = new SpacePanda(_pBody);
		panda2.SetPosition(70,239);
		panda2.rotation = 4;
		panda2.scale = 0.86f;
		panda2.rockingSwitcher = false;
		panda2.StoreInitialShapeAndPos();
		AddChild(panda2);
		
		panda3 = new SpacePanda(_pBody);
		panda3.SetPosition(-73,11);
		panda3.SetPosition(-92,166);
		panda3.rotation = 4;
		panda3.scale = 0.8f;
		panda3.rockingSwitcher = true;
		panda3.StoreInitialShapeAndPos();
		AddChild(panda3);
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)
	{
		float sbtA	= singleBeatTime*0.95f;
		float sbtB	= sbtA*0.5f;
		
		// lastBeat is recorded only for beats 1-4; beats 5 and 6 leave it unchanged.
		if(beatType < 5)
		{
			lastBeat = beatType;
			panda1.PandaDanceOne(sbtA,beatType);
			panda2.PandaDanceOne(sbtA,beatType);
			panda3.PandaDanceOne(sbtA,beatType);
		}
		
		switch(beatType)
		{
		case 1:
			// Limb turns are relative; beats 1 and 3 both turn arm1 and arm3 by -20 and arm2 by
			// 20, while beat 1 also turns leg3 and beat 3 turns leg1 and leg2.
			arm1.RotateBy(-20,sbtA);
			arm3.RotateBy(-20,sbtA);
			arm2.RotateBy(20,sbtA);
			leg3.RotateBy(35,sbtA);
			
			// Declared in this section but usable in every case, since a switch shares one scope;
			// each later loop assigns it before use.
			AnimObject pPiece;
			for(int i = 0; i<8; i++)
			{
				pPiece = piecesArray[i];
				// The squish runs over half the turn's time (sbtB is 0.5*sbtA), and the lift
				// scales with the piece: an initialScale of 0.9 lifts it 7.2.
				pPiece.SquishXScaleTo(0.95f,sbtB);
				pPiece.RotateBy(-10f,sbtA);
				pPiece.MoveBy(0,8f*pPiece.initialScale,sbtA);
			}
			break;
		case 2:
			for(int i = 0; i<8; i++)
			{
				pPiece = piecesArray[i];
				// Beats 2 and 4 only squish the pieces the other way, to 1.05.
				pPiece.SquishXScaleTo(1.05f,sbtB);
			}
			break;
		case 3:
			leg1.RotateBy(-25,sbtA);
			leg2.RotateBy(-35,sbtA);
			arm1.RotateBy(-20,sbtA);
			arm3.RotateBy(-20,sbtA);
			arm2.RotateBy(20,sbtA);
			
			for(int i = 0; i<8; i++)
			{
				pPiece = piecesArray[i];
				pPiece.SquishXScaleTo(0.95f,sbtB);
				pPiece.RotateBy(10f,sbtA);
				pPiece.MoveBy(0,8f*pPiece.initialScale,sbtA);
			}
			break;
		case 4:
			for(int i = 0; i<8; i++)
			{
				pPiece = piecesArray[i];
				pPiece.SquishXScaleTo(1.05f,sbtB);
			}
			break;
		case 5:
			panda1.PandaDanceTwo(sbtA);
			panda3.PandaDanceTwo(sbtA);
			
			for(int i = 0; i<8; i++)
			{
				pPiece = piecesArray[i];
				pPiece.SquishXScaleTo(1.1f,sbtA);
				// The flag is toggled once, after the loop, so all pieces turn the same way on one
				// beat 5 and the other way on the next.
				if(switchFlag)
				{
					pPiece.RotateBy(10f,sbtA);
				}
				else
				{
					pPiece.RotateBy(-10f,sbtA);
				}
			}
			switchFlag = !switchFlag;
			break;
		case 6:
			panda2.PandaDanceTwo(sbtA);
			break;
		default:
			break;
		}
	}
}
