/*
 * Draws a parallax layer made of 13 tinted additive dust clouds, 110 randomly placed additive
 * stars, and one flare that flashes in on beat 1. The cloud array, the x, y and rotation tables,
 * and the named cloud fields all line up by index in one order, so editing one of them means
 * editing the others to match. On beats 1, 2 and 3, BeatAction changes the opacity of a different
 * group of clouds, and beat 1 also moves the flare to a random point and scales it up. A lastBeat
 * guard returns early for repeated or backward beat types.
 */
using UnityEngine;

public class BGPara2LayerScr4 : BGObjectsContainerX{
	
	private AnimObject starFlash;
	
	private AnimObject cloud1;
	private AnimObject cloud2;
	private AnimObject cloud3;
	private AnimObject cloud4;
	private AnimObject cloud5;
	private AnimObject cloud6;
	private AnimObject cloud7;
	private AnimObject cloud8;
	private AnimObject cloud9;
	private AnimObject cloud10;
	private AnimObject cloud11;
	private AnimObject cloud12;
	private AnimObject cloud13;
	
	public BGPara2LayerScr4(Vector2 cSize):base(cSize){
		
		FAtlasManager manager = Futile.atlasManager;
		FAtlasElement dustElem1 = manager.GetElementWithName("sdust1");
		FAtlasElement dustElem2 = manager.GetElementWithName("sdust2");
		FAtlasElement dustElem3 = manager.GetElementWithName("sdust3");
		
		// The array order, not the field number, decides which table entries each cloud gets. For
		// example, cloud4 is first and takes x 41.15, y 214 and rotation -68.
		AnimObject[] cloudsArray = new AnimObject[13]{
			cloud4 = new AnimObject(dustElem1),
			cloud13 = new AnimObject(dustElem1),
			cloud3 = new AnimObject(dustElem1),
			
			cloud10 = new AnimObject(dustElem3),
			cloud9 = new AnimObject(dustElem2),
			cloud11 = new AnimObject(dustElem3),
			cloud7 = new AnimObject(dustElem2),
			
			cloud1 = new AnimObject(dustElem1),
			cloud2 = new AnimObject(dustElem1),
			cloud6 = new AnimObject(dustElem2),
			cloud8 = new AnimObject(dustElem2),
			cloud5 = new AnimObject(dustElem1),
			cloud12 = new AnimObject(dustElem2)
		};
		
		float[] cloudXArr = new float[]{
			41.15f, 179.4f, -81.65f, //1st set
			-167.8f, 173.15f, 172.5f, -114.2f, // 2nd set
			-246.25f, -40.05f, -145.5f, 102.35f, 103.15f, -159.45f //3rd set
		};
		float[] cloudYArr = new float[]{
			214f, -263.1f, -245.95f, 
			-103.3f, 28.55f, 135.9f, -180.2f,
			77.3f, -24.6f, -3.45f, 191.45f, -8.85f, 229.4f
		};
		float[] cloudRotArr = new float[]{
			-68f, -26f, 137f, 
			82f, -154f, -103f, 126f,
			-11f, 65f, 36f, -71f, -141f, 145f
		};
		
		AnimObject currCloud;
		for(int i = 0; i < 13; i++){
			currCloud = cloudsArray[i];
			currCloud.x = cloudXArr[i];
			currCloud.y = cloudYArr[i];
			currCloud.rotation = cloudRotArr[i];
			currCloud.SetColorRGB(0.3137f, 0.3921f, 1f);
			currCloud.SetAlpha(0.431f);
			currCloud.scale = hdScale;
			currCloud.StoreInitialShapeAndPos();
			currCloud.SetAdditive();
			AddChild(currCloud);
		}
		
		FAtlasElement starDotElem = manager.GetElementWithName("dotStarWhite");
		FAtlasElement starFlareElem = manager.GetElementWithName("flareStarWhite");
		
		starFlash = new AnimObject(starFlareElem);
		// The flash starts at scale 0 and stays hidden until the first beat 1 scales it up.
		starFlash.scale = 0f;
		starFlash.elasticity = 1f;
		starFlash.StoreInitialShapeAndPos();
		starFlash.SetAdditive();
		AddChild(starFlash);
		
		lastBeat = 0;
		FSprite currStarSprite;
		int currRand;
		float currStarScale, currR, currG, currB;
		Color starColor = Color.white;
		// Each star has no stored reference, so a star's colour and position are fixed once it is
		// created here.
		for(int i = 0; i < 110; i++){
			currRand = RXRandom.Int(12);
			// A draw of 1 uses the flare image with its default colour, and every other draw makes
			// a tinted dot.
			if(currRand == 1){
				currStarSprite = new FSprite(starFlareElem);
			}else{
				currStarSprite = new FSprite(starDotElem);
				// Each of these values falls between 0.7 and 1.0. One channel is set to full and
				// the other two use these values, so every dot is a pale tint of red, green or
				// blue.
				currR = RXRandom.Float()*0.3f + 0.7f;
				currG = RXRandom.Float()*0.3f + 0.7f;
				switch(RXRandom.Int(3)){
					case 0:
						starColor.r = 1f;
						starColor.g = currR;
						starColor.b = currG;
					break;
					case 1:
						starColor.r = currR;
						starColor.g = 1f;
						starColor.b = currG;
					break;
					case 2:
						starColor.r = currR;
						starColor.g = currG;
						starColor.b = 1f;
					break;
					default:
					break;
				}
				currStarSprite.color = starColor;
				// The dot's alpha reuses the red draw, so it also falls between 0.7 and 1.0.
				currStarSprite.alpha = currR;
			}
			// A random integer across the width, shifted by half the width, centres the stars. For
			// example, a width of 640 gives x from -320 up to 319. currR and currG are reused here
			// as coordinates.
			currR = RXRandom.Int((int)contWidth);
			currR -= contWidth*0.5f;
			currG = RXRandom.Int((int)contHeight);
			currG -= contHeight*0.5f;
			currStarSprite.x = currR;
			currStarSprite.y = currG;
			currStarSprite.scale = (RXRandom.Float()*0.5f + 0.25f)*hdScale;
			currStarSprite.shader = FShader.Additive;
			AddChild(currStarSprite);
		}
		
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		// Nothing in this class changes lastBeat after the constructor sets it to 0. While it
		// stays 0, this guard skips only beat types of 0 or less.
		if(lastBeat < 4 && beatType <= lastBeat){
			return;
		}
		float dimAmt = 0.667f;
		// Every fade here takes three quarters of a beat. For example, a 0.4 s beat gives 0.3 s.
		singleBeatTime *= 0.75f;
		switch(beatType){
			case 1:
				// The flash lands within the middle 80% of the screen, with a random offset of up
				// to 40% of the screen size on each side of centre.
				float randXPos = RXRandom.Int((int)(screenWidth*0.8f));
				randXPos -= screenWidth*0.4f;
				float randYPos = RXRandom.Int((int)(screenHeight*0.8f));
				randYPos -= screenHeight*0.4f;
				starFlash.SetPosition(randXPos, randYPos);
				// The target scale grows with the song level. For example, song level 4 gives (0.8
				// + 0.2) × hdScale = hdScale, reached over a fixed 0.2 s.
				starFlash.ScaleTo((0.8f + songLev * 0.05f)*hdScale, 0.2f);
				// Beat 1 fades clouds 10 to 13, beat 2 clouds 6 to 9, and beat 3 clouds 1 to 5,
				// each to an opacity of 0.667.
				cloud10.ChangeOpacityTo(dimAmt, singleBeatTime);
				cloud11.ChangeOpacityTo(dimAmt, singleBeatTime);
				cloud12.ChangeOpacityTo(dimAmt, singleBeatTime);
				cloud13.ChangeOpacityTo(dimAmt, singleBeatTime);
			break;
			case 2:
				cloud6.ChangeOpacityTo(dimAmt, singleBeatTime);
				cloud7.ChangeOpacityTo(dimAmt, singleBeatTime);
				cloud8.ChangeOpacityTo(dimAmt, singleBeatTime);
				cloud9.ChangeOpacityTo(dimAmt, singleBeatTime);
			break;
			case 3:
				cloud1.ChangeOpacityTo(dimAmt, singleBeatTime);
				cloud2.ChangeOpacityTo(dimAmt, singleBeatTime);
				cloud3.ChangeOpacityTo(dimAmt, singleBeatTime);
				cloud4.ChangeOpacityTo(dimAmt, singleBeatTime);
				cloud5.ChangeOpacityTo(dimAmt, singleBeatTime);
			break;
			default:
				
			break;
		}
	}
	
}
