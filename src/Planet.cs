/// PLANET ///

using UnityEngine;

/// <summary>
/// Builds a planet sprite with a face of two eyes and a mouth as child sprites, and switches that
/// face between a waking and a sleeping look. InitPlanet chooses the waking eye and mouth elements,
/// either at random or from faceID. It then creates the three sprites in the look that isAwake asks
/// for and places them on the body. faceAwake records which look is showing. ToggleFace,
/// SetFaceAwake and SetFaceAsleep only swap the sprites' elements and keep that flag in step.
/// </summary>
public class Planet : AnimObject
{
	#region Fields
	private bool faceAwake;
	private int faceType;
	
	private FSprite pLeftEye;
	private FSprite pRightEye;
	private FSprite pMouth;
	
	private FAtlasElement eyeSleep;
	private FAtlasElement eyeWake;
	private FAtlasElement mouthSleep;
	private FAtlasElement mouthWake;
	
	private FSprite pFace;
	private bool posFaceHigher;
	#endregion
	
	#region Methods
	public Planet(string spriteName, bool isAwake, int faceID, bool higherFace) : base(spriteName)
	{
		faceAwake = isAwake;
		faceType = faceID;
		posFaceHigher = higherFace;
		InitPlanet();
	}
	
	private void InitPlanet()
	{
		// Cleared so that the null test after the first roll shows whether that roll already chose
		// the mouth.
		mouthWake = null;
		XPosLimit = 500;
		FAtlasManager aManager = Futile.atlasManager;
		eyeSleep = aManager.GetElementWithName("pEyeSleep1");
		mouthSleep = aManager.GetElementWithName("pMouthSleep1");

		// random face
		if(faceType == 0)
		{
			int faceRoll;

			// Cases 0 to 3 give the plain waking eye. Case 4 gives the second eye and also chooses
			// the mouth, so the second roll is skipped.
			faceRoll = RXRandom.Int(5);
			switch(faceRoll)
			{
				case 0:
				case 1:
				case 2:
				case 3: eyeWake = aManager.GetElementWithName("pEyeWake1"); break;

				case 4: eyeWake = aManager.GetElementWithName("pEyeWake2"); mouthWake = aManager.GetElementWithName("pMouthWake1"); break;
			}
			
			if(mouthWake == null)
			{
				// Cases 0 to 2 give the first waking mouth and case 3 gives the second.
				faceRoll = RXRandom.Int(4);
				switch(faceRoll)
				{
					case 0:
					case 1:
					case 2: mouthWake = aManager.GetElementWithName("pMouthWake1"); break;

					case 3: mouthWake = aManager.GetElementWithName("pMouthWake2"); break;
				}
			}
		}
		else
		{
			switch(faceType)
			{
				// smile
				case 1: 		eyeWake = aManager.GetElementWithName("pEyeWake1");
										mouthWake = aManager.GetElementWithName("pMouthWake1"); break;

				// wink
				case 2: 		eyeWake = aManager.GetElementWithName("pEyeWake2");
										mouthWake = aManager.GetElementWithName("pMouthWake1"); break;

				// surprise
				case 3: 	eyeWake = aManager.GetElementWithName("pEyeWake1");
										mouthWake = aManager.GetElementWithName("pMouthWake2"); break;

				default: break;
			}
		}

		if(faceAwake)
		{
			pLeftEye = new FSprite(eyeWake);
			pRightEye = new FSprite(eyeWake);
			pMouth = new FSprite(mouthWake);
		}
		else
		{
			pLeftEye = new FSprite(eyeSleep);
			pRightEye = new FSprite(eyeSleep);
			pMouth = new FSprite(mouthSleep);
		}

		pRightEye.flipX = true;

		pLeftEye.scale = 0.5f;
		pRightEye.scale = 0.5f;
		pMouth.scale = 0.5f;

		float distFaceWidth;
		float distFaceHeight;
		// Face offsets scale with half the body texture's width. For a width of 200, distFaceWidth
		// is 100. A higher face then puts the mouth at y -20, and otherwise a random value of 0.5
		// puts it at -45.
		distFaceWidth = mainSprite.textureRect.width * 0.5f;

		if(posFaceHigher == true)
		{
			distFaceHeight = distFaceWidth * -0.2f;
		}
		else
		{
			distFaceHeight = distFaceWidth * -(0.25f + RXRandom.Float() * 0.4f);
		}
		pMouth.x = 0;
		pMouth.y = distFaceHeight;

		// The eyes sit above the mouth. The right eye copies the left's x with the sign flipped,
		// and its flipX mirrors the artwork to match.
		pLeftEye.x = distFaceWidth * -(0.35f + RXRandom.Float() * 0.15f);
		pLeftEye.y = distFaceHeight + distFaceWidth * (0.25f + RXRandom.Float() * 0.15f);
		pRightEye.x = -pLeftEye.x;
		pRightEye.y = pLeftEye.y;

		pLeftEye.alpha = 0.824f;
		pRightEye.alpha = 0.824f;
		pMouth.alpha = 0.824f;
		
		this.AddChild(pLeftEye);
		this.AddChild(pRightEye);
		this.AddChild(pMouth);
	}
	
	public void ToggleFace()
	{
		if(faceAwake)
		{
			pLeftEye.element = eyeSleep;
			pRightEye.element = eyeSleep;
			pMouth.element = mouthSleep;
			
			faceAwake = false;
		}
		else
		{
			pLeftEye.element = eyeWake;
			pRightEye.element = eyeWake;
			pMouth.element = mouthWake;
			
			faceAwake = true;
		}
	}
	
	public void SetFaceAwake()
	{
		// Does nothing when the face is already awake, so repeated calls never flip it back the
		// way ToggleFace would.
		if(faceAwake == false)
		{
			pLeftEye.element = eyeWake;
			pRightEye.element = eyeWake;
			pMouth.element = mouthWake;
			
			faceAwake = true;
		}
	}
	
	public void SetFaceAsleep()
	{
		if(faceAwake == true)
		{
			pLeftEye.element = eyeSleep;
			pRightEye.element = eyeSleep;
			pMouth.element = mouthSleep;
			
			faceAwake = false;
		}
	}
	#endregion
}
