/*
 * Places three tinted planet sprites, one with a faint ring attached, and squishes or hops them on
 * beats. The constructor keeps the three in pArray, and BeatAction walks that array while toggling
 * the shared switchFlag once per object to decide which effect each one gets.
 */
using UnityEngine;

public class BGPara1LayerScr13 : BGObjectsContainerX
{
	AnimObject[] pArray;

	public BGPara1LayerScr13(Vector2 cSize):base(cSize)
	{
		CalcBeatStrengthRangeFromOneTo(1.1f);
		CalcBeatStrengthRangeFromOneTo(1.3f);


		AnimObject p1 = new AnimObject(GamePlay.softGas);
		p1.SetPosition(-36.0f,183.0f);
		p1.scale = 0.65f * hdScale;
		p1.StoreInitialShapeAndPos();
		p1.SetColor(GamePlay.planetDkerBlue);
		
		AnimObject p2 = new AnimObject("stripeyTexturedBG");
		p2.SetPosition(93.0f,-151.0f);
		p2.scale = 0.6f * hdScale;
		p2.SetColor(GamePlay.planetDkBlue);
		p2.StoreInitialShapeAndPos();
		
		
		
		AnimObject p2Ring = new AnimObject("thinRing");
		p2Ring.SetColor(GamePlay.planetDkerBlue);
		p2Ring.rotation = -14.0f;
		p2Ring.alpha = 0.392f;
		// The ring is added to p2 rather than to the layer, so it sits at p2's origin and follows
		// p2 when p2 is moved or scaled.
		p2.AddChild(p2Ring);



		AnimObject p3 = new AnimObject("cloudyLandmassBG");
		p3.SetPosition(-99.0f,3.0f);
		p3.SetColor(GamePlay.planetDkerBlue);
		p3.scale = 0.7f * hdScale;
		p3.StoreInitialShapeAndPos();

		switchFlag = false;
		
		AddChild(p1);
		AddChild(p2);
		AddChild(p3);

		pArray = new AnimObject[3];
		pArray[0] = p1;
		pArray[1] = p2;
		pArray[2] = p3;
	}
	
	//1. see the weapons on GamePlayScr, to change the beat type
	//2. see the isComboBeat on GamePlay
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		
		float normalStr=(float)songLev*normM+normA;
		
		// rwStr mirrors normalStr around 1, e.g. 1.2 gives 0.8, so neighbouring planets squish in
		// opposite directions.
		float rwStr=2.0f-normalStr;
		
		
		float singleActionTime = singleBeatTime*0.95f;
		
		switch(beatType)
		{
		case 1:
		case 3:
			for(int i=0;i<3;i++)
			{
				AnimObject a=pArray[i];
				if(switchFlag) {
					a.SquishXScaleTo(normalStr,singleActionTime);
				} else {
					a.SquishXScaleTo(rwStr,singleActionTime);
					
				}
				// Three toggles per beat leave the flag flipped. Starting from false, p1 and p3
				// get rwStr and p2 gets normalStr, and the next beat swaps them.
				switchFlag = !switchFlag;				
			}
			
			break;
		case 5:
		case 6:
			
			float dy = 6.0f*normalStr;
			for(int i=0;i<3;i++)
			{
				AnimObject a=pArray[i];
				// Only objects reached while the flag is true hop. Starting from false, just p2
				// hops, by 6 × normalStr, e.g. 7.2 at strength 1.2.
				if(switchFlag) {
					a.MoonHopWithHeight(dy,singleActionTime,normalStr);
				}
				
				switchFlag = !switchFlag;
			}
			
			break;
		default:
			break;
		}
	}
}
