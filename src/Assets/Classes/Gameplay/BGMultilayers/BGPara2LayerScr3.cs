/*
 * Creates seven additive dust clouds as animatable objects, a flare star and 120 random background
 * stars, then drives cloud opacity and the flare from beats. Beat types 1 to 4 each fade a
 * different subset of clouds toward a higher opacity, so that by beat 4 all seven have been
 * targeted. Type 1 also advances the flare counter, which flashes the flare on every second type-1
 * beat. BeatAction returns early unless lastBeat is 4 or more or the beat type is higher than
 * lastBeat.
 */
using UnityEngine;

public class BGPara2LayerScr3 : BGObjectsContainerX
{
	
	AnimObject starFlash;
	int starFlashCounter;
	AnimObject cloud1;
	AnimObject cloud2;
	AnimObject cloud3;
	AnimObject cloud4;
	AnimObject cloud5;
	AnimObject cloud6;
	AnimObject cloud7;
	public BGPara2LayerScr3(Vector2 cSize):base(cSize)
	{
		float[] xArray = new float[7] {25.7f,170.95f, 106.15f, 
			-95.25f, 112.9f, -71.4f, -129.4f};
		float[] yArray = new float[7] {-104.45f,-188.45f,69.35f, 
			243.5f, 241.4f, 95.35f, -156.2f};
		float[] rotArray = new float[7] {-108f,153f,3f, 
			3f, -136f, -45f, 107f};
		
		FAtlasManager atlasMan=Futile.atlasManager;
		
		FAtlasElement sdust3 = atlasMan.GetElementWithName("sdust3");
		
		
		cloud1 = new AnimObject("sdust1");
		cloud2 = new AnimObject(sdust3);
		cloud3 = new AnimObject(sdust3);
		cloud4 = new AnimObject(sdust3);
		cloud5 = new AnimObject(sdust3);
		cloud6 = new AnimObject("sdust4");
		cloud7 = new AnimObject("sdust2");
		
		// The cloud order here matches the position, rotation and element tables by index.
		AnimObject[] allClouds = new AnimObject[7] {cloud1, cloud2, cloud3, 
			cloud4, cloud5, cloud6, cloud7};
		
		UnityEngine.Color lightBlue=new UnityEngine.Color(0.3137f,0.39216f,1.0f);
		
		
		float transRatio=0.4314f;
		
		for(int i=0;i<7;++i)
		{
			AnimObject sprite=allClouds[i];
			

			sprite.SetPosition(xArray[i],yArray[i]);
			sprite.rotation=rotArray[i];
			sprite.SetColor(lightBlue);
			sprite.alpha=transRatio;
			sprite.scale=hdScale;
			
			sprite.SetAdditive();

			sprite.StoreInitialShapeAndPos();
			
			AddChild(sprite);
		}

		FAtlasElement dotStarW = atlasMan.GetElementWithName("dotStarWhite");
		FAtlasElement flareStarW = atlasMan.GetElementWithName("flareStarWhite");

		// The flare starts at scale 0 and stays invisible until a type-1 beat scales it up.
		starFlash = new AnimObject(flareStarW);
		starFlash.scale=0.0f;
		starFlash.elasticity = 1.0f;
		starFlash.StoreInitialShapeAndPos();
		starFlash.SetAdditive();
		AddChild(starFlash);
		
		// With a threshold of 2, starting at 1 makes the first type-1 beat flash, and every second
		// one after that.
		starFlashCounter = 1; 
		//create the little dot stars
		
		
		for(int z=0;z<120;++z)
		{
			//get indicator of what type of star it is
			int starType=RXRandom.Int(12);
			
			FSprite sprite;
			
			if(starType==1)
			{
				sprite = new FSprite (flareStarW);
			}
			else
			{
				sprite = new FSprite (dotStarW);
				
				float scaleR=RXRandom.Float()*0.3f+0.7f;
				float scaleG=RXRandom.Float()*0.3f+0.7f;
				
				UnityEngine.Color colour=Color.white;
				
				switch(RXRandom.Int(3))
				{
				case 0:
					colour.r=1.0f;
					colour.g=scaleR;
					colour.b=scaleG;
					break;
				case 1:
					colour.r=scaleR;
					colour.g=1.0f;
					colour.b=scaleG;
					break;
				case 2:
					colour.r=scaleR;
					colour.g=scaleG;
					colour.b=1.0f;
					break;
				default:
					break;
				}
				sprite.color=colour;
				
				
				
				sprite.alpha=scaleR;
			}
			
			float xVal=(float)RXRandom.Int((int)contWidth);
			xVal-=contWidth*0.5f;
			float yVal=(float)RXRandom.Int((int)contHeight);
			yVal-=contHeight*0.5f;
			sprite.x=xVal;
			sprite.y=yVal;
			sprite.scale=((RXRandom.Float()*0.5f)+0.25f)*hdScale;
			
			sprite.shader = FShader.Additive;
			AddChild(sprite);
		}
	}
	
	//1. see the weapons on GamePlayScr, to change the beat type
	//2. see the isComboBeat on GamePlay
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		if (lastBeat < 4 && beatType <= lastBeat) return;
		// The clouds start at alpha 0.4314 and fade up to this value.
		float cloudTrans=0.627f;
		//Normal actions
		singleBeatTime*=3.0f/4.0f;
		switch(beatType)
		{
		case 1:
			starFlashCounter++;
			if(starFlashCounter>=(2))
			{
				float xVal = (float)(RXRandom.Int((int)(screenWidth*0.8f)));
				xVal-=screenWidth*0.4f;
				
				float yVal = (float)(RXRandom.Int((int)(screenHeight*0.8f)));
				yVal-=screenHeight*0.4f;
				
				starFlash.SetPosition(xVal,yVal);
				
				starFlash.ScaleTo((0.8f+(float)songLev*0.05f)*hdScale,0.2f);
				
				starFlashCounter=0;
			}

			cloud7.ChangeOpacityTo(cloudTrans, singleBeatTime);
			cloud1.ChangeOpacityTo(cloudTrans, singleBeatTime);

			break;
		case 2:
			cloud6.ChangeOpacityTo(cloudTrans, singleBeatTime);
			cloud3.ChangeOpacityTo(cloudTrans, singleBeatTime);
			break;
		case 3:
			cloud5.ChangeOpacityTo(cloudTrans, singleBeatTime);
			cloud4.ChangeOpacityTo(cloudTrans, singleBeatTime);
			break;
		case 4:
			// Beat 4 fades only cloud2, completing the set of seven after beats 1 to 3 have
			// handled two clouds each.
			cloud2.ChangeOpacityTo(cloudTrans, singleBeatTime);
			
			break;
		default:
			break;
		}
		
		if(beatType > 4)
		{
			// This check runs after the switch, which does nothing for these beat types. A beat
			// above 4 therefore only resets the flare counter to 1, making the next type-1 beat
			// flash.
			starFlashCounter=1;
		}
		
	}
}
