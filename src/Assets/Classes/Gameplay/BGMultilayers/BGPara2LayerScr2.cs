/*
 * Builds a star-field layer of ten light-blue dust clouds, 110 random stars and one flare that
 * flashes on type-1 beats. The flare is created at scale 0 and only appears when BeatAction moves
 * it to a random point and scales it up. Here the counter makes that happen on every third type-1
 * beat.
 */
using UnityEngine;

public class BGPara2LayerScr2 : BGObjectsContainerX
{
	AnimObject starFlash;
	int starFlashCounter;

	public BGPara2LayerScr2(Vector2 cSize):base(cSize)
	{
		FAtlasManager atlasMan=Futile.atlasManager;
		FAtlasElement flareStarW = atlasMan.GetElementWithName("flareStarWhite");
		
		starFlash = new AnimObject(flareStarW);
		starFlash.scale=0.0f;
		starFlash.elasticity = 1.0f;
		starFlash.StoreInitialShapeAndPos();
		starFlash.SetAdditive();
		AddChild(starFlash);

		// Begins at 2 so that the first type-1 beat reaches the threshold of 3 and flashes at
		// once.
		starFlashCounter = 2;


		int[] numArray = new int[10] {3,3,3,3,3,3,2,4,2,1};
		float[] xArray = new float[10] {221.35f,-52.85f, -157.75f, -143.0f, 
			35.65f, 114.45f, 178.95f, -4.0f, 204.45f, -84.5f};
		float[] yArray = new float[10] {284.1f,86.5f, 247.85f,30.25f,
			-292.0f, 30.5f, -127.8f, 310.0f, 164.55f, -143.15f};
		float[] rotArray = new float[10] {17.0f,68.0f,-96.0f,
			91.0f, 160.0f, -117.0f, -39.0f, 35.0f, -9.0f, -86.0f};



		UnityEngine.Color lightBlue=new UnityEngine.Color(0.3137f,0.39216f,1.0f);
		
		float transRatio=0.4314f;
		
		FSprite sprite;

		FAtlasElement sdust3 = Futile.atlasManager.GetElementWithName("sdust3");

		for(int i=0;i<10;++i)
		{
			// Type 3 reuses the sdust3 element looked up once before the loop, while the other
			// types are created by name.
			if(numArray[i]==3)
			{
				sprite = new FSprite(sdust3);
			}
			else
			{
				sprite = new FSprite("sdust"+numArray[i]);
			}
			sprite.color=lightBlue;
			sprite.scale=1.0f*hdScale;
			sprite.rotation=rotArray[i];
			sprite.x=xArray[i];
			sprite.y=yArray[i];
			sprite.alpha=transRatio;
			sprite.shader = FShader.Additive;
			
			AddChild(sprite);
		}
		
		FAtlasElement dotStarW = atlasMan.GetElementWithName("dotStarWhite");
		//create the little dot stars
		
		for(int z=0;z<110;++z)
		{
			//get indicator of what type of star it is
			int starType=RXRandom.Int(12);

			// A random result of 1 out of 12 values makes an untinted flare. Every other star is a
			// dot with one full colour channel and an alpha equal to its first random factor,
			// between 0.7 and 1.0.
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
			// Unlike BGPara2LayerScr1, y is not shifted here and no stars are dimmed.
			sprite.y=yVal;
			sprite.scale=((RXRandom.Float()*0.5f)+0.25f)*hdScale;
			sprite.shader = FShader.Additive;
			AddChild(sprite);
		}
		
	}

	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		//Normal actions
		if(beatType==1)
		{
			starFlashCounter++;
			if(starFlashCounter>=(3))
			{
				// Both x and y fall within ±40% of the screen size, keeping the flash away from
				// the screen edges.
				float xVal = (float)(RXRandom.Int((int)(screenWidth*0.8f)));
				xVal-=screenWidth*0.4f;
				
				float yVal = (float)(RXRandom.Int((int)(screenHeight*0.8f)));
				yVal-=screenHeight*0.4f;
				
				starFlash.SetPosition(xVal,yVal);
				

				starFlash.ScaleTo((0.8f+(float)songLev*0.05f)*hdScale,0.2f);
				
				starFlashCounter=0;
			}
		}
		else if(beatType>4)
		{
			starFlashCounter=2;
		}
	}
}
