/*
 * Sets up a layer with one patterned planet and 23 additive leaf sprites, then reacts to beats by
 * squishing the planet and sending every leaf drifting and spinning. Leaf positions and rotations
 * come from three parallel 23-entry tables, while each leaf's picture is picked at random from
 * three atlas elements. BeatAction keeps lastBeat so that, while the previous beat type is below
 * 4, only a higher beat type triggers an action.
 */
using UnityEngine;

public class BGPara1LayerScr5: BGObjectsContainerX
{
	AnimObject planet;
	AnimObject[] leafArray;
	float rotSpeed1;
	float rotSpeed2;
	public BGPara1LayerScr5(Vector2 cSize):base(cSize)
	{
		CalcBeatStrengthRangeFromOneTo(1.3f);

		planet = new AnimObject("patchyTexturedBG");
		planet.SetPosition(-85.0f,190.0f);
		planet.SetColor(GamePlay.planetDkBlue);
		planet.scale = 0.67f * hdScale;
		planet.flipX = true;
		planet.StoreInitialShapeAndPos();
		AddChild(planet);


		// The three tables are read by the same index, so they must keep the same length as
		// leafArray and the loop count of 23.
		float[] xArray=new float[23]{153.2f,-225.45f,86.45f,230.55f,135.7f,194.1f,2.9f,59.2f,9.25f,3.2f,-98.7f,-108.2f,-194.25f,203.35f,-16.65f,-114.5f,-36f,-84.6f,91.05f,128.3f,-149.2f,82.95f,168.5f};
		float[] yArray=new float[23]{-50.25f,-264.1f,-16f,-1.3f,15.15f,68.4f,-6.35f,-186.35f,-80.8f,-302.6f,-355.2f,-293.1f,-374.5f,-125.8f,-240.35f,-224f,-162.85f,-57.6f,-235.4f,-152.2f,-151.15f,-283.9f,-239.5f};
		float[] rotArray=new float[23]{-151f,62.0f,110.0f,-79.0f,123.0f,68.0f,-110.0f,-60.0f,-135.0f,-57.0f,0.0f,-151.0f,49.0f,121.0f,-66.0f,9.0f,0.0f,-151.0f,71.0f,-104.0f
			,45.0f,120.0f,49};

		FAtlasElement leafEle1=Futile.atlasManager.GetElementWithName("newLeaf1");
		FAtlasElement leafEle2=Futile.atlasManager.GetElementWithName("newLeaf2");
		FAtlasElement leafEle3=Futile.atlasManager.GetElementWithName("newLeaf3");

		leafArray=new AnimObject[23];
		AnimObject newLeaf;


		UnityEngine.Color color = new UnityEngine.Color(0.314f, 0.941f, 0.431f);
		
		for (int leaf=0; leaf < 23; leaf++) {
			// The +1 lines the random result up with the case labels; any value outside 1 to 3
			// falls back to the first leaf element.
			switch(RXRandom.Int(3)+1)
			{
			case 1:
				newLeaf=new AnimObject(leafEle1);
				break;
			case 2:
				newLeaf=new AnimObject(leafEle2);
				break;
			case 3:
				newLeaf=new AnimObject(leafEle3);
				break;
			default:
				newLeaf=new AnimObject(leafEle1);
				break;
			}
			
			newLeaf.SetPosition(xArray[leaf], yArray[leaf]);
			newLeaf.rotation=rotArray[leaf];
			newLeaf.SetColor(color);
			newLeaf.SetAlpha(0.431f);
			newLeaf.scaleX=0.5f*hdScale;
			newLeaf.scaleY=0.5f * hdScale;
			newLeaf.elasticity=0.0f;
			newLeaf.SetAdditive();
			newLeaf.StoreInitialShapeAndPos();
			AddChild(newLeaf);
			leafArray[leaf]=newLeaf;
		}

		lastBeat = 0;
		
		switchFlag = false;

		rotSpeed1=90.0f;
		rotSpeed2=240.0f;


	}
	
	//1. see the weapons on GamePlayScr, to change the beat type
	//2. see the isComboBeat on GamePlay
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		//Normal actions
		
		if (lastBeat >= 4 || beatType > lastBeat)
		{
			// Reached when the previous beat was 4 or more, or when this beat type is higher than
			// the last. For example, after beat 2 a repeated 2 or a 1 is ignored while 3 goes
			// through, and after beat 5 any type goes through. lastBeat is recorded before the
			// switch, so unhandled types also update it.
			lastBeat = beatType;
			// Planet squishes run for 45% of the beat, e.g. about 0.2 for a beat of 0.444.
			float singleActionTime=singleBeatTime*0.45f;
			
			AnimObject tempLeaf;
			
			int leafLength=leafArray.Length;
			int leaf;
			switch(beatType)
			{
			case 1:
				for (leaf=0; leaf<leafLength; leaf++) {
					tempLeaf = leafArray[leaf];
					tempLeaf.DriftWithStep(-60.0f,-20.0f);
					tempLeaf.RotateConstantlyBy(rotSpeed2);
				}

				planet.SquishXScaleTo(1.05f,singleActionTime);
				break;
			case 2:
				for (leaf=0; leaf<leafLength; leaf++) {
					tempLeaf = leafArray[leaf];
					tempLeaf.DriftWithStep(-30.0f,-10.0f);
					tempLeaf.RotateConstantlyBy(rotSpeed1);
				}

				planet.SquishXScaleTo(0.95f,singleActionTime);
				break;
			case 3:
				for (leaf=0; leaf<leafLength; leaf++) {
					tempLeaf = leafArray[leaf];
					tempLeaf.DriftWithStep(-60.0f,-20.0f);
					tempLeaf.RotateConstantlyBy(rotSpeed2);
				}
				planet.SquishXScaleTo(1.1f,singleActionTime);
				break;
			case 4:
				for (leaf=0; leaf<leafLength; leaf++) {
					tempLeaf = leafArray[leaf];
					tempLeaf.DriftWithStep(-30.0f,-10.0f);
					tempLeaf.RotateConstantlyBy(90);
				}

				planet.SquishXScaleTo(0.95f,singleActionTime);
				break;
			case 5:
				for (leaf=0; leaf<leafLength; leaf++) {
					tempLeaf = leafArray[leaf];
					// Beats 5 and 6 give the leaves positive drift steps and negative rotation
					// speeds, the opposite signs of those used on beats 1 to 4.
					tempLeaf.DriftWithStep(30.0f,10.0f);
					tempLeaf.RotateConstantlyBy(-180);
				}

				planet.SquishXScaleTo(1.2f,singleActionTime);
				break;
			case 6:
				
				for (leaf=0; leaf<leafLength; leaf++) {
					tempLeaf = leafArray[leaf];
					tempLeaf.DriftWithStep(15.0f,5.0f);
					tempLeaf.RotateConstantlyBy(-60);
				}
				
				// Beat 6 leaves the planet untouched and changes only the leaves.
				break;
			default:
				break;
			}
		}
	}

	
}
