/*
 * Builds a layer of two planets, with a thin ring attached to the first, and a row of three
 * StarDino figures, then maps beat types to planet or dino animations. Beats 1 and 3 squish the
 * planets in opposite directions and turn the ring. Beats 2 and 4 trigger the dinos' normal beat
 * action, and beats 5 and 6 trigger their RW action, with beat 5 also nudging one planet chosen by
 * switchFlag.
 */
using UnityEngine;

public class BGPara1LayerScr6 : BGObjectsContainerX
{
	AnimObject p1;
	AnimObject p2;
	AnimObject ring;
	StarDino dino1;
	StarDino dino2;
	StarDino dino3;

	public BGPara1LayerScr6(Vector2 cSize):base(cSize)
	{
		p1 = new AnimObject("patchyTexturedBG");
		p1.SetPosition(-130.0f,-137.0f);
		p1.scale = 0.6f * hdScale;
		p1.SetColor(GamePlay.planetDkBlue);
		p1.StoreInitialShapeAndPos();
		AddChild(p1);
		
		
		
		
		p2 = new AnimObject("testStripeyBG");
		p2.SetPosition(103.0f,-245.0f);
		p2.scale = 0.7f * hdScale;
		p2.SetColor(GamePlay.planetPurple);
		p2.StoreInitialShapeAndPos();
		AddChild(p2);


		ring = new AnimObject("thinRing");
		ring.rotation = 160.0f;
		ring.SetColor(GamePlay.planetLtBlue);
		ring.SetAlpha(0.392f);
		ring.StoreInitialShapeAndPos();
		// The ring is added to p1 rather than to the layer, so it follows p1's position and scale.
		p1.AddChild(ring);
		

		UnityEngine.Color dinoColor=new UnityEngine.Color(0.1176f,0.196f,1.0f);
		
		float xf=0.5f;
		float yf=1.5f;
		float zf=-15.0f;
		
		dino1=new StarDino(dinoColor, xf, yf, zf);
		// The three dinos share one colour and one set of constructor factors and sit 158.5 apart
		// on the same row.
		dino1.SetPosition(-158.5f,69.0f);

		AddChild(dino1);
		
		dino2=new StarDino(dinoColor, xf, yf, zf);
		dino2.SetPosition(0.0f,69.0f);

		AddChild(dino2);
		
		dino3=new StarDino(dinoColor, xf, yf, zf);
		dino3.SetPosition(158.5f,69.0f);
		AddChild(dino3);
	}
	
	//1. see the weapons on GamePlayScr, to change the beat type
	//2. see the isComboBeat on GamePlay
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		
		// Planet and ring tweens take 92% of the beat, while the dinos receive the full beat time.
		float singleActionTime = singleBeatTime*0.92f;
		switch(beatType){
		case 1:
			p2.SquishXScaleTo(1.15f,singleActionTime);
			p1.SquishXScaleTo(0.85f,singleActionTime);
			ring.RotateBy(12.0f, singleActionTime);
			break;
		case 2:
			dino1.BeatActionWithTiming(singleBeatTime);
			dino2.BeatActionWithTiming(singleBeatTime);
			dino3.BeatActionWithTiming(singleBeatTime);
			break;
		case 3:
			p2.SquishXScaleTo(1.05f,singleActionTime);
			p1.SquishXScaleTo(0.95f,singleActionTime);
			ring.RotateBy(5.0f, singleActionTime);
			break;
		case 4:
			dino1.BeatActionWithTiming(singleBeatTime);
			dino2.BeatActionWithTiming(singleBeatTime);
			dino3.BeatActionWithTiming(singleBeatTime);
			break;
		case 5:
			dino1.RWBeatActionWithTiming(singleBeatTime);
			dino2.RWBeatActionWithTiming(singleBeatTime);
			dino3.RWBeatActionWithTiming(singleBeatTime);

			
			if(switchFlag) 
			{
				p1.MoveBy(0.0f,10.0f, singleActionTime);
				p1.SquishXScaleTo(0.85f,singleActionTime);
			}
			else
			{
				p2.MoveBy(0.0f,10.0f,singleActionTime);
				p2.SquishXScaleTo(0.85f,singleActionTime);
			}
			// Flipping the flag here makes successive type-5 beats alternate between moving p1 and
			// moving p2.
			switchFlag = !switchFlag;
			break;
		case 6:
			dino1.RWBeatActionWithTiming(singleBeatTime);
			dino2.RWBeatActionWithTiming(singleBeatTime);
			dino3.RWBeatActionWithTiming(singleBeatTime);
			break;
		default:
			break;
		}

	}
	
	
}
