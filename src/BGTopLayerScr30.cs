/*
 * Builds a layer of twelve face-wearing sprites and one planet with three satellites, then
 * animates them from BeatAction by beat type. The constructor lays out the sprites from parallel
 * tables and sets each drifting. The planet is created first because every satellite takes its
 * position. BeatAction uses lastBeat from the base class to drop repeated or backward beats below
 * type 4, and beats 1 and 3 swap the satellite faces between the sleeping and waking elements.
 */
using UnityEngine;
using RXRandomExtensions;
public class BGTopLayerScr30 : BGObjectsContainerX
{

	private Planet p1;
	private Satellite moon1;
	private Satellite moon2;
	private Satellite moon3;
	private AnimObject moon1Spr;
	private AnimObject moon2Spr;
	private AnimObject moon3Spr;
	
	private FSprite m1Face;
	private FSprite m2Face;
	private FSprite m3Face;
	
	/// <summary>
	/// The twelve body sprites that BeatAction moves. Index order decides which half a beat
	/// animates: beats 1 and 2 act on odd indices, beats 3 and 4 on even ones.
	/// </summary>
	private AnimObject[] gArray;

	public BGTopLayerScr30(Vector2 cSize) : base(cSize)
	{

		CalcBeatStrengthRangeFromOneTo(1.4f);

		switchFlag = false;
    	lastBeat = 0;
	
		gArray = new AnimObject[12];
		
		// Parallel tables read by the loop index. Entry i gives sprite i its x, its y before the
		// -120 shift, its scale, rotation and body type, so each table needs at least twelve
		// entries.
		float[] theGherkinXP = new float[]{142.95f,48.8f,189.4f,2.3f,305.25f,	-126.85f,-71.65f,265.55f,-115f,196.35f, -181f, 32.15f};
		float[] theGherkinYP = new float[]{86.4f, 	119.75f, 154.35f, 	-34.6f, 	51.85f,	99.5f,	40.25f,129.9f,-55.35f,30f,0f,43.5f};
		float[] theGherkinScales = new float[]{1f,0.88f,0.9f,1f,1f, 	0.85f,1f,0.86f,0.84f,1f,1f,1f};
		float[] theGherkinRots = new float[]{0f,-6f,-6f,-7f,-8f,-6f,0f,0f,4f,0f,0f,0f};
		int[] theGherkinBodyType = new int[]{3, 5, 6, 2, 1, 4, 1, 2, 3, 4, 5, 6};
		
		FAtlasManager _atlasManager = Futile.atlasManager;	
		FAtlasElement suicideBodyElement = _atlasManager.GetElementWithName("gherkin1");
		FAtlasElement suicideBodyElement3 = _atlasManager.GetElementWithName("gherkin2");
		FAtlasElement suicideBodyElement4 = _atlasManager.GetElementWithName("gherkin3");
		FAtlasElement suicideBodyElement5 = _atlasManager.GetElementWithName("gherkin4");
		FAtlasElement suicideBodyElement6 = _atlasManager.GetElementWithName("gherkin5");
		FAtlasElement suicideBodyElement7 = _atlasManager.GetElementWithName("gherkin6");
		FAtlasElement roundGherkinFaceOneElement = _atlasManager.GetElementWithName("happyFace2");
		FAtlasElement roundGherkinFaceTwoElement = _atlasManager.GetElementWithName("happyFace1");
		
		AnimObject temp;
		FSprite tempFace;
		
		for(int grk = 0; grk < 12; grk++){
			
			// Only a roll of 1 picks the happyFace1 element; every other roll picks happyFace2.
			int typeOfRndGherkinFace = ((int)RXRandom.Int(3))+1;
			
			if(typeOfRndGherkinFace == 1){
				tempFace = new FSprite(roundGherkinFaceTwoElement);
			}
			else{
				tempFace = new FSprite(roundGherkinFaceOneElement);
			}
			tempFace.alpha = 0.8f;
			
			// The body type picks both the body element and where the face sits on it; a type
			// outside 1 to 6 falls back to the type 1 layout.
			switch(theGherkinBodyType[grk])
			{
			case 1:
				temp = new AnimObject(suicideBodyElement);
				// Face offsets are fractions of the body sprite's size, so a 100 by 200 body puts
				// the face at 36, -22.
				tempFace.SetPosition((temp.sprWidth*0.36f),(temp.sprHeight*-0.11f));
				tempFace.scale = 0.5f;
				break;
			case 2:
				temp = new AnimObject(suicideBodyElement3);
				tempFace.SetPosition((temp.sprWidth*0.33f),(temp.sprHeight*-0.08f));
				tempFace.scale = 0.65f;
				break;
			case 3:
				temp = new AnimObject(suicideBodyElement4);
				tempFace.SetPosition((temp.sprWidth*0.36f),(temp.sprHeight*-0.18f));
				tempFace.scale = 0.65f;
				break;
			case 4:
				temp = new AnimObject(suicideBodyElement5);
				tempFace.SetPosition((temp.sprWidth*0.38f),(temp.sprHeight*-0.12f));
				tempFace.scale = 0.65f;
				break;
			case 5:
				temp = new AnimObject(suicideBodyElement6);
				tempFace.SetPosition((temp.sprWidth*0.4f),(temp.sprHeight*-0.25f));
				tempFace.scale = 0.65f;
				break;
			case 6:
				temp = new AnimObject(suicideBodyElement7);
				tempFace.SetPosition((temp.sprWidth*0.34f),(temp.sprHeight*-0.08f));
				tempFace.scale = 0.8f;
				break;
			default:
				temp = new AnimObject(suicideBodyElement);
				tempFace.SetPosition((temp.sprWidth*0.36f),(temp.sprHeight*-0.11f));
				tempFace.scale = 0.5f;
				break;
			}
			temp.AddChild(tempFace);
			temp.SetPosition(theGherkinXP[grk], theGherkinYP[grk]-120f);
			temp.rotation = theGherkinRots[grk];
			temp.flipX = true;
			temp.scale = theGherkinScales[grk];
			// Called only after position, rotation, flip and scale are set, so whatever it records
			// matches the final layout.
			temp.StoreInitialShapeAndPos();
			AddChild(temp);
			
			gArray[grk] = temp;
			temp.xMoveElastic = false;
			temp.yMoveElastic = false;
			temp.DriftWithStep(-4f,-2f);
		}
		
		
		p1 = new Planet("orangeGas",IsPlanetAwake(),0,false);
		p1.SetPosition(-140f,220f);
		p1.scale = 0.88f * hdScale;
		p1.StoreInitialShapeAndPos();
		AddChild(p1);
	
		
		// The three satellites differ only in sprite name and the seventh argument, which steps 0,
		// 90, 180. All use p1's position as read here, so p1 must be placed before this point.
		moon1 = new Satellite("orangeMoon",p1.GetPosition(),160f,0.7f, -24f, 0.24f, 0, true, false, UnityEngine.Color.white);
		AddChild(moon1);
		
		moon2 = new Satellite("mauveMoon",p1.GetPosition(),160f,0.7f, -24f, 0.24f, 90f, true, false, UnityEngine.Color.white);
		AddChild(moon2);
		
		
		moon3 = new Satellite("blueMoonL",p1.GetPosition(),160f,0.7f, -24f, 0.24f, 180f, true, false, UnityEngine.Color.white);
		AddChild(moon3);
		
		moon1Spr = moon1.AccessPuppetSprite();
		moon2Spr = moon2.AccessPuppetSprite();
		moon3Spr = moon3.AccessPuppetSprite();

		moon1Spr.scale = 0.75f * hdScale;
		moon2Spr.scale = 0.65f * hdScale;
		moon3Spr.scale = 0.75f * hdScale;

		moon1Spr.StoreInitialShapeAndPos();
		moon2Spr.StoreInitialShapeAndPos();
		moon3Spr.StoreInitialShapeAndPos();
		
		m1Face = new FSprite(GamePlay.moonSleepFace);
		m1Face.alpha = moonFaceOpac;
		m1Face.scale = 0.5f;
	
		m2Face = new FSprite(GamePlay.moonSleepFace);
		m2Face.alpha = moonFaceOpac;
		m2Face.scale = 0.48f;
		m2Face.flipX = true;
		
		m3Face = new FSprite(GamePlay.moonSleepFace);
		m3Face.alpha = moonFaceOpac;
		m3Face.scale = 0.5f;

		moon1Spr.AddChild(m1Face);
		moon2Spr.AddChild(m2Face);
		moon3Spr.AddChild(m3Face);

	}
	
		public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)
			{
				// While lastBeat is below 4, a beat whose type is not above the last handled one
				// is dropped: after beat 2, types 1 and 2 return here but type 3 runs. Beats 5 and
				// 6 never set lastBeat. Once beat 4 sets it to 4, every type passes until beat 1
				// sets it back to 1.
				if(lastBeat < 4 && beatType <= lastBeat){
					return;
				}
				
				float moonMoveHeight = 10f;
				
				float spcFaktor = songLev * normM + normA;
				
				// For a beat length of 0.5: multipliedTime is 0.475, beatTimeTwo 0.45,
				// miniBeatTime 0.24, and grktm2 0.975, which is nearly two beats.
				float multipliedTime = singleBeatTime * 0.95f;
				float beatTimeTwo = singleBeatTime * 0.9f;
			
				float miniBeatTime = singleBeatTime * 0.48f;
				float grktm2 = singleBeatTime * 1.95f;
			
				// elasticVal grows with spcFaktor, which is derived from songLev; a spcFaktor of 1
				// gives 1.08.
				float elasticVal = 0.88f + 0.2f * spcFaktor;
			
				switch (beatType)
			{
		case 1:
			{
			// switchIt starts true and flips after each sprite, so the block runs for indices 1,
			// 3, 5 and so on. Every sprite is first set drifting and non-elastic in y.
			bool switchIt = true;
			
				AnimObject temp;
				int len6 = gArray.Length;
				for(int i = 0; i < len6; i++){
					temp = gArray[i];
					temp.isDrifting = true;
					temp.yMoveElastic = false;
					if(!switchIt){
						temp.SquishXScaleTo(0.85f,miniBeatTime);
						temp.MoveBy(-30f,0f,grktm2);
						temp.MoveBy(0f,8f,beatTimeTwo);
						temp.RotateBy(20f,miniBeatTime);
					}
					switchIt = !switchIt;
				}
			 }	
			lastBeat = 1;
			moon2Spr.MoonHopWithHeight(moonMoveHeight, multipliedTime, spcFaktor);
			moon1Spr.SquishXScaleTo(elasticVal,miniBeatTime);
			moon3Spr.SquishXScaleTo(elasticVal,miniBeatTime);
		
			p1.RotateTo(10f*spcFaktor,multipliedTime);
			p1.SquishXScaleTo(elasticVal,miniBeatTime);
			p1.MoveBy(0f,-moonMoveHeight,miniBeatTime);
		
			// Beat 1 returns all three satellite faces to the sleeping element that beat 3 swaps
			// out.
			m1Face.element = GamePlay.moonSleepFace;
			m2Face.element = GamePlay.moonSleepFace;
			m3Face.element = GamePlay.moonSleepFace;
		
			break;
		case 2:
			{
			bool switchIt = true;
			
			AnimObject temp;
			int len8 = gArray.Length;
				for(int i = 0; i < len8; i++){
				temp = gArray[i];
				if(!switchIt){
					temp.MoveBy(0,-23,beatTimeTwo);
					temp.RotateBy(-25f,miniBeatTime);
					temp.SquishXScaleTo(1.2f,miniBeatTime);
				}
				switchIt = !switchIt;
					
				}
			}
			lastBeat = 2;
			
			break;
		case 3:
			{
			bool switchIt = true;
			AnimObject temp;
			int len4 = gArray.Length;
			for(int i = 0; i < len4; i++){
				temp = gArray[i];
				// Here the test is on true, so indices 0, 2, 4 and so on get the motion that beat
				// 1 gives the odd ones.
				if(switchIt){
					temp.SquishXScaleTo(0.85f,miniBeatTime);
					temp.MoveBy(-30f,0f,grktm2);
					temp.MoveBy(0f,8f,beatTimeTwo);
					temp.RotateBy(20f,miniBeatTime);
				}
				switchIt = !switchIt;
			}
			}
			lastBeat = 3;
			
			p1.RotateTo(-10f*spcFaktor,multipliedTime);
			p1.SquishXScaleTo(elasticVal,miniBeatTime);
			
			p1.MoveBy(0f,-moonMoveHeight,miniBeatTime);
		
			moon1Spr.MoonHopWithHeight(moonMoveHeight, multipliedTime, spcFaktor);
			moon3Spr.MoonHopWithHeight(moonMoveHeight, multipliedTime, spcFaktor);
			moon2Spr.SquishXScaleTo(elasticVal,miniBeatTime);
		
			m1Face.element = GamePlay.moonWakeFace;
			m2Face.element = GamePlay.moonWakeFace;
			m3Face.element = GamePlay.moonWakeFace;
		
			break;
		case 4:
			{
			bool switchIt = true;
			AnimObject temp;
			int len4 = gArray.Length;
				for(int i = 0; i < len4; i++){
				temp = gArray[i];
				if(switchIt){
					temp.MoveBy(0,-23,beatTimeTwo);
					temp.RotateBy(-25f,miniBeatTime);
					temp.SquishXScaleTo(1.2f,beatTimeTwo);
				}
				switchIt = !switchIt;
					
				}
			}
			lastBeat = 4;
		break;
		case 5:
			{
			AnimObject temp;
			int len8 = gArray.Length;
					for(int i = 0; i < len8; i++){
				temp = gArray[i];
				// Stops the drift on every sprite; only beat 1 turns it back on.
				temp.isDrifting = false;
					}
			}
			break;
		case 6:
			{
			AnimObject temp;
			int len7 = gArray.Length;
				for(int i = 0; i < len7; i++){
				temp = gArray[i];
				// Turns y elasticity on for every sprite before the small drop; beat 1 turns it
				// off again.
				temp.yMoveElastic = true;
				temp.MoveBy(0,-6,beatTimeTwo);
				temp.RotateBy(-8f,beatTimeTwo);
			}
			p1.SquishXScaleTo(elasticVal + 0.1f,multipliedTime);
			}
		break;
		}
	}		

				
	
}
