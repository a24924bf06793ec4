/*
 * Fills a background layer with four tinted dust clouds and 90 randomly placed, randomly tinted
 * stars, plus one flare star that flashes on beats. The flare starts at scale 0, so it stays
 * hidden until BeatAction scales it up at a random spot. starFlashCounter counts type-1 beats so
 * that the flash fires on every fourth one.
 */
using UnityEngine;

public class BGPara2LayerScr1 : BGObjectsContainerX
{
	AnimObject starFlash;
	int starFlashCounter;
	public BGPara2LayerScr1(Vector2 cSize):base(cSize)
	{
		FAtlasManager atlasMan=Futile.atlasManager;
		FAtlasElement flareStarW = atlasMan.GetElementWithName("flareStarWhite");
		
		starFlash = new AnimObject(flareStarW);
		starFlash.scale=0.0f;
		starFlash.elasticity = 1.0f;
		starFlash.StoreInitialShapeAndPos();
		starFlash.SetAdditive();
		
		AddChild(starFlash);
		
		// Starting at 3 means the first type-1 beat already reaches the threshold of 4 and
		// flashes.
		starFlashCounter = 3; 
		
		int[] numArray = new int[4] {2,1,2,4};
		float[] xArray = new float[4] {-113.8f,160.7f, -157.1f, 97.9f};
		float[] yArray = new float[4] {16.65f,-9.45f, 252.15f,198.95f};
		float[] rotArray = new float[4] {-157.63f,18.11f,-158.73f,41.08f};


		UnityEngine.Color blue=new UnityEngine.Color(0.3137f,0.39216f,0.804f);
		
		float transRatio=0.55f;
		
		for(int i=0;i<4;++i)
		{
			FSprite sprite = new FSprite("sdust"+numArray[i]);
			sprite.color=blue;
			sprite.scale=1.0f*hdScale;
			sprite.rotation = rotArray[i];
			sprite.x=xArray[i];
			sprite.y=yArray[i];
			sprite.alpha=transRatio;
			sprite.shader = FShader.Additive;
			AddChild(sprite);
		}
		
		//create the little dot stars

		FAtlasElement dotStarW = atlasMan.GetElementWithName("dotStarWhite");

		for(int z=0;z<90;++z)
		{
			//get indicator of what type of star it is
			int starType=RXRandom.Int(12);
			
			FSprite sprite;
			
			// About one star in twelve is an untinted flare. The rest are dots tinted with one
			// channel at 1.0 and the other two between 0.7 and 1.0, with alpha taken from the
			// first random factor.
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
			// Subtracting half the size centres the range, e.g. a container 320 wide gives x from
			// -160 up to 159.
			xVal-=contWidth*0.5f;
			float yVal=(float)RXRandom.Int((int)contHeight);
			yVal-=contHeight*0.5f;
			
			sprite.x=xVal;
			sprite.y=yVal+50f;
			sprite.scale=((RXRandom.Float()*0.5f)+0.25f)*hdScale;
			// The check uses y after the +50 shift, so only stars in the lower part of the layer
			// are dimmed to 40% of their alpha.
			if(sprite.y < -200.0f)
			{
				sprite.alpha = sprite.alpha * 0.4f;
			}
			sprite.shader = FShader.Additive;
			AddChild(sprite);
		}
	}

	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		//Normal actions
		if(beatType==1)
		{
			starFlashCounter++;
			if(starFlashCounter>=(4))
			{
				float xVal = (float)(RXRandom.Int((int)(screenWidth*0.8f)));
				xVal-=screenWidth*0.4f;
				
				float yVal = (float)(RXRandom.Int((int)(screenHeight*0.8f)));
				yVal-=screenHeight*0.4f;
				
				starFlash.SetPosition(xVal,yVal);
				
				// The target scale grows with songLev, e.g. level 4 gives (0.8 + 0.2) × hdScale,
				// which is hdScale.
				starFlash.ScaleTo((0.8f+(float)songLev*0.05f)*hdScale,0.2f);
				
				starFlashCounter=0;
			}
		}
		else if(beatType>4)
		{
			// Any beat above 4 resets the counter to 3, so the next type-1 beat flashes
			// immediately.
			starFlashCounter=3;
		}
	}
}
