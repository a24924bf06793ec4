/*
 * Builds a layer of three tinted planets and a row of three StarDino figures near the bottom, and
 * animates them by beat type. Beats 1 and 3 mirror each other: p1 and p2 rotate, stretch and rise
 * one way while p3 goes the opposite way. Beats 2 and 4 trigger the dinos' normal action. Beats 5
 * and 6 trigger their RW action while lowering and widening p1 and p2 on beat 5, or p3 on beat 6.
 */
using UnityEngine;

public class BGPara1LayerScr7 : BGObjectsContainerX
{
	AnimObject p1;
	AnimObject p2;
	AnimObject p3;
	AnimObject p4;


	StarDino dino1;
	StarDino dino2;
	StarDino dino3;

	public BGPara1LayerScr7(Vector2 cSize):base(cSize)
	{
		p1 = new AnimObject("stripeyGasBG");
		p1.scale = 0.82f * hdScale;
		p1.flipX=true;
		p1.SetPosition(132.0f,-43.0f);
		p1.SetColor(GamePlay.planetMaroon);
		p1.StoreInitialShapeAndPos();
		AddChild(p1);
		




		
		p2 = new AnimObject("dottySwirlyBG");
		p2.scale = 0.55f * hdScale;
		p2.SetColor(GamePlay.planetPurple);
		p2.SetPosition(74.0f,275.0f);
		p2.StoreInitialShapeAndPos();
		AddChild(p2);


		p3 = new AnimObject("cloudyLandmassBG");
		p3.SetPosition(-116.0f,53.0f);
		p3.scale = 0.52f * hdScale;
		p3.rotation=6.0f;
        p3.SetColor(GamePlay.planetDkBlue);
		p3.StoreInitialShapeAndPos();
		AddChild(p3);


		
		UnityEngine.Color dinoColor=new UnityEngine.Color(0.1176f,0.196f,1.0f);

		float xf=0.5f;
		float yf=1.5f;
		// The three dinos share these values. zf here is 15, the opposite sign of the value used
		// in BGPara1LayerScr6, and the dinos sit 158.5 apart at y -326.
		float zf=15.0f;

		dino1=new StarDino(dinoColor, xf, yf, zf);
		dino1.SetPosition(-158.5f,-326.0f);
		
		AddChild(dino1);
		
		dino2=new StarDino(dinoColor, xf, yf, zf);
		dino2.SetPosition(0.0f,-326.0f);
		
		AddChild(dino2);
		
		dino3=new StarDino(dinoColor, xf, yf, zf);
		dino3.SetPosition(158.5f,-326.0f);
		AddChild(dino3);
	}
	
	//1. see the weapons on GamePlayScr, to change the beat type
	//2. see the isComboBeat on GamePlay
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		
		// Planet tweens use 92% of the beat length, while the dinos get the full singleBeatTime.
		float singleActionTime = singleBeatTime*0.92f;
		switch(beatType){
		case 1:
			p1.RotateBy(-28.0f,singleActionTime);
			// Beats 1 and 3 give ScaleXAndY the same 1.1 by 0.75 stretch; only the rotation and
			// the horizontal movement change sign between them.
			p1.ScaleXAndY(1.1f, 0.75f, singleActionTime);
			p1.MoveBy(-8.0f,28.0f,singleActionTime);

			p2.RotateBy(-28.0f,singleActionTime);
			p2.ScaleXAndY(1.1f, 0.75f, singleActionTime);
			p2.MoveBy(-8.0f,22.0f,singleActionTime);
			
			p3.RotateBy(28.0f,singleActionTime);
			p3.ScaleXAndY(1.1f, 0.75f, singleActionTime);
			p3.MoveBy(8.0f,22.0f,singleActionTime);

			break;
		case 2:
			dino1.BeatActionWithTiming(singleBeatTime);
			dino2.BeatActionWithTiming(singleBeatTime);
			dino3.BeatActionWithTiming(singleBeatTime);
			break;
		case 3:
			p1.RotateBy(28.0f,singleActionTime);
			p1.ScaleXAndY(1.1f, 0.75f, singleActionTime);
			p1.MoveBy(8.0f,28.0f,singleActionTime);
			
			p2.RotateBy(28.0f,singleActionTime);
			p2.ScaleXAndY(1.1f, 0.75f, singleActionTime);
			p2.MoveBy(8.0f,22.0f,singleActionTime);
			
			p3.RotateBy(-28.0f,singleActionTime);
			p3.ScaleXAndY(1.1f, 0.75f, singleActionTime);
			p3.MoveBy(-8.0f,22.0f,singleActionTime);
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

			// Beat 5 moves p1 and p2 down 10 and widens them, while beat 6 does the same to p3
			// alone, so the two beats split the planets between them.
			p1.MoveBy(0.0f, -10.0f,singleActionTime);
			p1.SquishXScaleTo(1.2f,singleActionTime);

			p2.MoveBy(0.0f, -10.0f,singleActionTime);
			p2.SquishXScaleTo(1.2f,singleActionTime);
			break;
		case 6:
			dino1.RWBeatActionWithTiming(singleBeatTime);
			dino2.RWBeatActionWithTiming(singleBeatTime);
			dino3.RWBeatActionWithTiming(singleBeatTime);

			p3.MoveBy(0.0f, -10.0f,singleActionTime);
			p3.SquishXScaleTo(1.2f,singleActionTime);
			break;
		default:
			break;
		}

	}
	
	
}
