/// <summary>
/// Builds a dancing manatee from a body sprite and five child parts (head, chin fat roll, two
/// flippers, tail), then animates them on each music beat. The constructor picks the part art and
/// anchors by manatee type, and AssembleManatee poses the parts for the chosen dance. Each part
/// then records that pose as its initial state. DanceAction is called once per beat: it drops the
/// call when the manatee is outside a vertical window, then routes beat types 5 and above to a head
/// nod and the rest to the dance method for the manatee and dance type. Body scale-X targets are
/// always multiplied by XFlipper, so mirrored manatees stay mirrored while they squash and stretch.
/// </summary>
public class SpaceManatee : AnimObject
{
	AnimObject mHead;
	AnimObject mChinfat;
	AnimObject mRflipper;
	AnimObject mLflipper;
	AnimObject mTail;
	/// <summary>
	/// Dance number: 1–4 have poses for manatee type 1 and 1–2 for any other type; values outside
	/// those leave the parts unposed, and DanceAction then only updates beatID.
	/// </summary>
	int danceType;
	/// <summary>
	/// 1 selects the "m1" part art and poses; any other value takes the "m2" branches throughout.
	/// </summary>
	int manateeType;
	float distUnit;
	float posScaleFactor;
	/// <summary>
	/// Vertical limits, in the parent's frame, outside which DanceAction skips the beat; set in the
	/// constructor from screenHeight.
	/// </summary>
	float upperYActive;
	float lowerYActive;
	/// <summary>
	/// Either 1 or -1; it multiplies every horizontal scale, offset and body rotation so that a
	/// flipped manatee mirrors its whole dance.
	/// </summary>
	int XFlipper;
	/// <summary>
	/// Kept apart from the live scale because the dance tweens change scale; each body scale target
	/// is computed as a factor times this value.
	/// </summary>
	float overallScale;
	/// <summary>
	/// Holds the beat currently being animated; DanceAction sets it before any dance method runs,
	/// and those methods read it instead of taking a parameter.
	/// </summary>
	beatKinds beatID;
	/// <summary>
	/// Values 1–4 are the normal four-beat cycle, and 5–6 are the nod beats that DanceAction sends
	/// to ManateeRWNod. Casting a beatType outside 1–6 gives an unnamed value that no dance branch
	/// matches.
	/// </summary>
	enum beatKinds
	{
		kickDrum = 1,
		hatOne,
		snareDrum,
		hatTwo,
		kickDrumRW,
		hatRW
	};
	
	/// <summary>
	/// The base sprite name comes straight from mType, while the parts use "m1" art only when mType
	/// is 1 and "m2" art otherwise.
	/// </summary>
	public SpaceManatee(int mType, int dType, float mScale, bool XFlip) : 
		base("m"+mType+"Body")
	{
		danceType = dType;
		manateeType = mType;
		overallScale = mScale;
		scale = mScale;
		beatID = beatKinds.kickDrum;
		// Stored as a sign so it can be multiplied in, rather than branched on, in every later
		// scale and offset.
		XFlipper = XFlip ? -1 : 1;
		
		InitAnimObject();		
		// Example: with screenHeight 768 the window runs from -414 to 454, so a manatee can be up
		// to 70 units above the screen or 30 below it and still dance.
		upperYActive = screenHeight*0.5f + 70f;
		lowerYActive = screenHeight*-0.5f - 30f;
		
		elasticity = 0f;
		// Anchors are given as fractions of each part's size; values above 1, such as the left
		// flipper's 1.276 or 1.53, put the pivot beyond the sprite's edge.
		if(mType==1)
		{
			mHead 		 = new AnimObject("m1Head");
			mChinfat	 = new AnimObject("m1Fatroll");
			mRflipper	 = new AnimObject("m1Rflipper");
			mLflipper	 = new AnimObject("m1Lflipper");
			mTail		 = new AnimObject("m1Tail");
			
			mHead.SetAnchor(0.3f, 0.5f);
			mChinfat.SetAnchor(0.5f, 0.5f);
			mRflipper.SetAnchor(0.714f, 0.906f);
			mLflipper.SetAnchor(0.232f, 1.53f);
			mTail.SetAnchor(0.747f, 0.808f);
		}
		else
		{
			mHead 		 = new AnimObject("m2Head");
			mChinfat	 = new AnimObject("m2Fatroll");
			mRflipper	 = new AnimObject("m2Rflipper");
			mLflipper	 = new AnimObject("m2Lflipper");
			mTail		 = new AnimObject("m2Tail");
			
			mHead.SetAnchor(0.365f, 0.5f);
			mChinfat.SetAnchor(0.5f, 0.5f);
			mRflipper.SetAnchor(0.45f, 0.92f);
			mLflipper.SetAnchor(0.25f, 1.276f);
			mTail.SetAnchor(0.3f, 0.88f);
			distUnit = sprWidth;
		}
		
		// Posing must happen before StoreInitialShapeAndPos below, so that each part records its
		// dance-specific rest pose as its initial state.
		AssembleManatee();
		
		// The order of adding sets how the parts overlap, and the head, added last, draws in
		// front.
		AddChild(mLflipper);
		AddChild(mTail);
		AddChild(mRflipper);
		AddChild(mChinfat);
		AddChild(mHead);
		
		// Tail first, then left flipper, so the left flipper ends up rearmost with the tail just
		// in front of it.
		mTail.MoveToBack();
		mLflipper.MoveToBack();
		
		// Smaller manatees are tinted a dim blue; for example, scale 0.7 gets the tint and 0.8
		// does not. Every part is tinted along with the body.
		if (overallScale < 0.8f) {
			UnityEngine.Color darkBlue = new UnityEngine.Color(0.745f,0.745f,0.8627f);
			SetColor (darkBlue);
			mLflipper.SetColor(darkBlue);
			mTail.SetColor(darkBlue);
			mRflipper.SetColor(darkBlue);
			mChinfat.SetColor(darkBlue);
			mHead.SetColor(darkBlue);
		}
		
		mHead.elasticity	= 0f;
		mChinfat.elasticity = 0f;
		mRflipper.elasticity= 0f;
		mLflipper.elasticity= 0f;
		mTail.elasticity	= 0f;
		
		// Called after anchors, positions, tint and elasticity are set, so the stored state is the
		// fully assembled rest pose.
		mHead.StoreInitialShapeAndPos();
		mChinfat.StoreInitialShapeAndPos();
		mRflipper.StoreInitialShapeAndPos();
		mLflipper.StoreInitialShapeAndPos();
		mTail.StoreInitialShapeAndPos();
	}
	
	/// <summary>
	/// Sets each part's local position, rotation and scale for the chosen dance. The hatTwo branch
	/// of each dance method returns the head and chin fat to roughly these values, which closes the
	/// four-beat loop.
	/// </summary>
	private void AssembleManatee()
	{
		// The only place XFlipper is applied to the body's scaleX directly, so this method must
		// run exactly once per manatee.
		scaleX *= XFlipper;
		if(manateeType == 1)
		{
			switch(danceType)
			{
				case 1:
					mHead.rotation = -16f;
					mHead.SetPosition(25.25f, 13.5f);
					mChinfat.SetPosition(39.25f, 2.75f);
					mChinfat.rotation = 0f;
					
					mRflipper.rotation = 10f;
					mRflipper.SetPosition (11.5f, 5.25f);
					mLflipper.rotation = 0f;
					mLflipper.SetPosition (28.25f, 9.5f);
					
					mTail.rotation = 20f;
					mTail.SetPosition (-43.75f, -27.75f);
				break;
				
				case 2:
					mHead.rotation = 0f;
					mHead.SetPosition(22.25f, 14f);
					mChinfat.SetPosition(34.75f, -1.25f);
				
					mRflipper.rotation = 0f;
					mRflipper.scaleX = 1f;
					mRflipper.scaleY = 1f;
					mRflipper.SetPosition (11.25f, 4f);
					mLflipper.rotation = 0f;
					mLflipper.scaleX = 1f;
					mLflipper.scaleY = 1f;
					mLflipper.SetPosition (27.25f, 7f);
				
					mTail.rotation = -15f;
					mTail.scaleX = 0.95f;
					mTail.scaleY = 1f;
					mTail.SetPosition (-43.5f, -26.25f);
				break;
				
				case 3:
					mHead.rotation = 15f;
					mHead.SetPosition(29.89f, 10.81f);
					mChinfat.SetPosition(38.25f, -1.388f);
					mChinfat.rotation = 0f;
					
					mRflipper.SetPosition (11.525f, 5.21f);
					mRflipper.rotation = 0f;
					mRflipper.scaleX = 1f;
					mRflipper.scaleY = 1f;
					mLflipper.SetPosition (27.4f, 8.45f);
					mLflipper.rotation = 0f;
					mLflipper.scaleX = 1f;
					mLflipper.scaleY = 1f;
				
					mTail.SetPosition (-44.96f, -27.11f);
					mTail.rotation = 20f;
						mTail.scaleX = 1f;
						mTail.scaleY = 1f;
					
					// This dance rests with the body tilted by -20 degrees, mirrored by XFlipper;
					// ManateeOneDanceThree swings between -16 and -20 around it.
					rotation = -20f*XFlipper;
				break;
				
				case 4:
					mHead.rotation = -10f;
					mHead.SetPosition(27.75f, 11f);
					mChinfat.SetPosition(40.5f, 2.1f);
					
					mRflipper.SetPosition (11.95f, 4.2f);
					mLflipper.SetPosition (25.5f, 7.25f);
					mTail.SetPosition (-45f, -28.6f);
				break;
			}
			
		}
		else
		{
			// For type 2 both flippers share the rest height of 12.5, whatever the dance;
			// ManateeTwoDanceTwo moves them up and down from it.
			mRflipper.SetPosition (14f, 12.5f);
			mLflipper.SetPosition (20.5f, 12.5f);
			
			switch(danceType)
			{
				case 1:
					mHead.rotation = -10f;
					mHead.SetPosition(31f, 27.25f);
					mChinfat.SetPosition(41.6f, 18.41f);
					mChinfat.rotation = 0f;
				
					mRflipper.rotation = -16f;
					mLflipper.rotation = 25f;
				
					mTail.rotation = -10f;
					mTail.SetPosition (-36f, -43f);
				break;
				case 2:
				    	mHead.rotation = 20f;
					mHead.SetPosition(32.5f, 25f);
					mChinfat.SetPosition(39.1f, 9.4f);
					mChinfat.rotation = 20f;
				
					mRflipper.rotation = 0f;
					mLflipper.rotation = 0f;
				
					mTail.rotation = 30f;
					mTail.SetPosition (-32.75f, -41.5f);
				break;
			}
		}
	}
	
	/// <summary>
	/// timing is the duration passed to every tween started this beat. parentYPos is added to the
	/// local y before the visibility check, because the limits are measured in the parent's frame.
	/// </summary>
	public void DanceAction(float timing, int beatType, float parentYPos)
	{
		// The check runs before beatID is updated, so a skipped beat leaves the previous beat type
		// stored.
		if(y + parentYPos > upperYActive || y + parentYPos < lowerYActive)
			return;
		
		beatID = (beatKinds)beatType;
		// beatType 5 (kickDrumRW) and 6 (hatRW) take the nod; any larger value also lands here and
		// is handled like hatRW. Zero or negative values fall through and match no dance branch.
		if(beatType>4)
		{
			ManateeRWNod(timing);
			return;
		}
		
		if(manateeType == 1)
		{
			switch(danceType)
			{
				case 1:
					ManateeOneDanceOne(timing);
				break;
				case 2:
					ManateeOneDanceTwo(timing);
				break;
				case 3:
					ManateeOneDanceThree(timing);
				break;
				case 4:
					ManateeOneDanceFour(timing);
				break;
			}
		}
		else
		{
			switch(danceType)
			{
				case 1:
					ManateeTwoDanceOne(timing);
				break;
				case 2:
					ManateeTwoDanceTwo(timing);
				break;
			}
		}
	}
	
	/// <summary>
	/// Kick and snare stretch the body to 0.9 width and lift it 7.5 units, and the hats squash it
	/// back down. Kick swings the right flipper forward, and snare does the same with the left
	/// flipper, so the two beats mirror each other.
	/// </summary>
	private void ManateeOneDanceOne(float timing)
	{
		if(beatID == beatKinds.kickDrum || beatID == beatKinds.snareDrum)
		{
			ScaleXTo (0.9f*XFlipper*overallScale, timing);
			ScaleYTo (1f*overallScale, timing);
			MoveTo (initialPosX, initialPosY+7.5f, timing);
		}
		else if(beatID == beatKinds.hatOne || beatID == beatKinds.hatTwo)
		{
			ScaleXTo (1f*XFlipper*overallScale, timing);
			ScaleYTo (0.9f*overallScale, timing);
			MoveTo (initialPosX, initialPosY, timing);
		}
			
		// Twice the beat's duration, used for the tail and the trailing flipper so they lag behind
		// the head and body; for example, timing 0.25 gives 0.5.
		float lflipperDelay = timing*2;
		switch(beatID)
		{
			case beatKinds.kickDrum:
				mHead.RotateTo (10f, timing);
				mChinfat.MoveTo(36.25f, -1.75f, timing);
				mRflipper.RotateTo (-24f, timing);
				mLflipper.RotateTo (10f, lflipperDelay);
				mTail.RotateTo (-15f, lflipperDelay);
				mTail.MoveTo (-43.25f, -26.25f, lflipperDelay);
			break;
			
			case beatKinds.hatOne:
				mHead.RotateTo (0f, timing);
				mChinfat.MoveTo(37.5f, 0.75f, timing);
				mRflipper.RotateTo(0f, timing);
			break;
			
			case beatKinds.snareDrum:
				mHead.RotateTo (10f, timing);
				mChinfat.MoveTo(36.25f, -1.75f, timing);
				mRflipper.RotateTo(10f, lflipperDelay);
				mLflipper.RotateTo (-24f, timing);
				mTail.RotateTo (20f, lflipperDelay);
				mTail.MoveTo (-43.75f, -27.75f, lflipperDelay);
			break;
			
			// These head and chin fat targets equal the case 1 assembly pose, and the snare's tail
			// targets equal the assembled tail, so one full cycle ends back at rest.
			case beatKinds.hatTwo:
				mHead.RotateTo (-16f, timing);
				mChinfat.MoveTo(39.25f, 2.75f, timing);
				mLflipper.RotateTo(0f, timing);
			break;
		}
	}
	
	/// <summary>
	/// Kick nudges the body 5 units sideways in the facing direction and squashes it to 0.94
	/// height. Both hat beats use identical targets, so each hat returns the parts to the assembled
	/// case 2 pose.
	/// </summary>
	private void ManateeOneDanceTwo(float timing)
	{
		if(beatID == beatKinds.kickDrum || beatID == beatKinds.snareDrum)
		{
			ScaleXTo (1f*XFlipper*overallScale, timing);
			ScaleYTo (0.94f*overallScale, timing);
			// Multiplying the offset by XFlipper makes a flipped manatee shift the other way on
			// screen.
			MoveTo(initialPosX + 5f*XFlipper, initialPosY, timing);
		}
		else if(beatID == beatKinds.hatOne || beatID == beatKinds.hatTwo)
		{
			ScaleXTo (0.94f*XFlipper*overallScale, timing);
			ScaleYTo (1f*overallScale, timing);
			MoveTo (initialPosX, initialPosY, timing);
		}
		
		float lflipperDelay = timing*2;
		switch(beatID)
		{
			case beatKinds.kickDrum:
				mHead.MoveTo (28.5f, 9f, timing);
				mChinfat.MoveTo(37.5f, -1.25f, timing);
				mRflipper.RotateTo (15f, timing);
				mRflipper.ScaleYTo(0.8f, timing);
				mLflipper.RotateTo (-20f, timing);
				mLflipper.ScaleYTo(0.8f, timing);
				mTail.RotateTo (30f, lflipperDelay);
				mTail.ScaleXTo(1f, lflipperDelay);
				mTail.MoveTo (-43.5f, -28.75f, lflipperDelay);
			break;
			
			case beatKinds.hatOne:
				mHead.MoveTo (22.25f, 14f, timing);
				mChinfat.MoveTo(34.75f, -1.25f, timing);
				mRflipper.RotateTo(0f, timing);
				mRflipper.ScaleYTo(1f, timing);
				mLflipper.RotateTo (0f, timing);
				mLflipper.ScaleYTo(1f, timing);
			break;
			
			case beatKinds.snareDrum:
				mHead.MoveTo (25.75f, 14f, timing);
				mChinfat.MoveTo(35.5f, 0.1f, timing);
				mRflipper.RotateTo(-20f, timing);
				mRflipper.ScaleYTo(0.83f, timing);
				mLflipper.RotateTo (15f, timing);
				mLflipper.ScaleYTo(0.83f, timing);
				mTail.RotateTo (-15f, lflipperDelay);
				mTail.ScaleXTo(0.95f, lflipperDelay);
				mTail.MoveTo (-43.5f, -26.25f, lflipperDelay);
			break;

			case beatKinds.hatTwo:
				mHead.MoveTo (22.25f, 14f, timing);
				mChinfat.MoveTo(34.75f, -1.25f, timing);
				mRflipper.RotateTo(0f, timing);
				mRflipper.ScaleYTo(1f, timing);
				mLflipper.RotateTo (0f, timing);
				mLflipper.ScaleYTo(1f, timing);
			break;
		}
	}
	
	/// <summary>
	/// The body dips 7 units and eases its tilt from -20 to -16 on kick and snare, and returns on
	/// the hats. Kick raises the head and lifts the left flipper, while snare does the same with
	/// the right flipper and lowers the left one.
	/// </summary>
	private void ManateeOneDanceThree(float timing)
	{
		if(beatID == beatKinds.kickDrum || beatID == beatKinds.snareDrum)
		{
			ScaleXTo (0.9f*XFlipper*overallScale, timing);
			ScaleYTo (1f*overallScale, timing);
			MoveTo(initialPosX, initialPosY - 7f, timing);
			// The tilt is absolute, not relative, so it stays between -16 and -20 times XFlipper
			// no matter how many beats pass.
			RotateTo(-16f*XFlipper, timing);
		}
		else if(beatID == beatKinds.hatOne || beatID == beatKinds.hatTwo)
		{
			ScaleXTo (1f*XFlipper*overallScale, timing);
			ScaleYTo (0.9f*overallScale, timing);
			MoveTo (initialPosX, initialPosY, timing);
			RotateTo(-20f*XFlipper, timing);
		}
			
		float lflipperDelay = timing*2;
		switch(beatID)
		{
			case beatKinds.kickDrum:
				mHead.MoveTo (31.3f, 8.5f, timing);
				mHead.RotateTo (38f, timing);
				mChinfat.MoveTo(33.35f, -7f, timing);
				mChinfat.RotateTo (15f, timing);
				mRflipper.MoveTo (11.525f, 1.71f, timing);
				mRflipper.ScaleYTo(1.1f, timing);
				mRflipper.RotateTo(0f, timing);
				mLflipper.RotateTo (-35f, timing);
				mTail.MoveTo (-43.55f, -25.96f, lflipperDelay);
				mTail.RotateTo (-15f, lflipperDelay);
			break;
			
			case beatKinds.hatOne:
				mHead.MoveTo (29.89f, 10.81f, timing);
				mHead.RotateTo(15f, timing);
				mChinfat.MoveTo (38.25f, -1.39f, timing);
				mChinfat.RotateTo(0f, timing);
				mRflipper.MoveTo(11.525f, 5.21f, timing);
				mRflipper.ScaleYTo(1f, timing);
				mLflipper.RotateTo (0f, timing * 0.9f);
			break;
			
			case beatKinds.snareDrum:
				mHead.MoveTo (34.55f, 7.25f, timing);
				mHead.RotateTo (35f, timing);
				mChinfat.MoveTo (36.85f, -7.35f, timing);
				mChinfat.RotateTo (15f, timing);
				mRflipper.RotateTo(-35f, timing);
				mLflipper.MoveTo(27.4f, 4.95f, timing);
				mLflipper.ScaleYTo(1.1f, timing);
				mTail.MoveTo (-44.96f, -27.11f, timing*2);
				mTail.RotateTo (20f, timing*2); 
			break;
			
			case beatKinds.hatTwo:
				mHead.MoveTo (29.89f, 10.81f, timing);
				mHead.RotateTo(15f, timing);
				mChinfat.MoveTo (38.25f, -1.39f, timing);
				mChinfat.RotateTo(0f, timing);
				mRflipper.RotateTo(0f, timing * 0.9f);
				mLflipper.MoveTo(27.4f, 8.45f, timing);
				mLflipper.ScaleYTo(1f, timing);
			break;
		}
	}
	
	/// <summary>
	/// Kick moves the body 6 units forward and snare 8 units back, both 2 units down with a
	/// 3-degree tilt; the hats recentre it. Every part tween here uses plain timing, so no part
	/// lags behind.
	/// </summary>
	private void ManateeOneDanceFour(float timing)
	{
		if(beatID == beatKinds.kickDrum)
		{
			MoveTo (6f*XFlipper + initialPosX, -2f + initialPosY, timing);
			ScaleXTo (1f*XFlipper*overallScale, timing);
			ScaleYTo (0.9f*overallScale, timing);
			RotateTo(3f*XFlipper, timing);
		}
		else if(beatID == beatKinds.snareDrum)
		{
			MoveTo (-8f*XFlipper + initialPosX, -2f + initialPosY, timing);
			ScaleXTo (1f*XFlipper*overallScale, timing);
			ScaleYTo (0.9f*overallScale, timing);
			RotateTo(3f*XFlipper, timing);
		}
		else if(beatID == beatKinds.hatOne || beatID == beatKinds.hatTwo)
		{
			MoveTo (initialPosX, initialPosY, timing);
			ScaleXTo (0.9f*XFlipper*overallScale, timing);
			ScaleYTo (1f*overallScale, timing);
			RotateTo(0f*XFlipper, timing);
		}
		
		switch(beatID)
		{
			case beatKinds.kickDrum:
				mHead.RotateTo (10f, timing);
				mChinfat.MoveTo(36.85f, -0.85f, timing);
				mChinfat.ScaleYTo(1.2f, timing);
				mRflipper.RotateTo (20f, timing);
				mRflipper.ScaleYTo(0.8f, timing);
				mLflipper.RotateTo (-5f, timing);
				mLflipper.ScaleYTo(0.95f, timing);
				mTail.MoveTo (-44.5f, -27.25f, timing);
				mTail.RotateTo (-18f, timing);
				mTail.ScaleXTo(0.8f, timing);
				mTail.ScaleYTo(1.1f, timing);
			break;
			
			case beatKinds.hatOne:
				mHead.RotateTo (-10f, timing);
				mChinfat.MoveTo(40.5f, 2.1f, timing);
				mChinfat.ScaleYTo(1f, timing);
				mRflipper.RotateTo(0f, timing);
				mRflipper.ScaleYTo(1f, timing);
				mLflipper.RotateTo (0f, timing);
				mLflipper.ScaleYTo(1f, timing);
				mTail.RotateTo (18f, timing);
				mTail.ScaleXTo(0.9f, timing);
				mTail.ScaleYTo(1f, timing);
			break;
			
			case beatKinds.snareDrum:
				mHead.RotateTo (16f, timing);
				mChinfat.MoveTo(36.35f, -3.1f, timing);
				mChinfat.ScaleYTo(1.2f, timing);
				mRflipper.RotateTo(3f, timing);
				mRflipper.ScaleYTo(0.95f, timing);
				mLflipper.RotateTo (-20f, timing);
				mLflipper.ScaleYTo(0.8f, timing);
				mTail.RotateTo (-18f, timing);
				mTail.ScaleXTo(0.8f, timing);
				mTail.ScaleYTo(1.1f, timing);
			break;
			
			case beatKinds.hatTwo:
				mHead.RotateTo (-10f, timing);
				mChinfat.MoveTo(40.5f, 2.1f, timing);
				mChinfat.ScaleYTo(1f, timing);
				mRflipper.RotateTo(0f, timing);
				mRflipper.ScaleYTo(1f, timing);
				mLflipper.RotateTo (0f, timing);
				mLflipper.ScaleYTo(1f, timing);
				mTail.RotateTo (18f, timing);
				mTail.ScaleXTo(0.9f, timing);
				mTail.ScaleYTo(1f, timing);
			break;
		}
	}
	
	/// <summary>
	/// Only the kick moves the body (10 units back), and only hatTwo brings it home; hatOne and
	/// snare change just the body's squash. The flipper and tail targets for snare match the
	/// assembled case 1 pose.
	/// </summary>
	private void ManateeTwoDanceOne(float timing)
	{
		if(beatID == beatKinds.kickDrum)
		{
			ScaleXTo (0.9f*XFlipper*overallScale, timing);
			ScaleYTo (1f*overallScale, timing);
			MoveTo(-10f*XFlipper + initialPosX, initialPosY, timing);
		}
		else if(beatID == beatKinds.hatOne)
		{
			ScaleXTo (1f*XFlipper*overallScale, timing);
			ScaleYTo (0.9f*overallScale, timing);
		}
		else if(beatID == beatKinds.snareDrum)
		{
			ScaleXTo (0.9f*XFlipper*overallScale, timing);
			ScaleYTo (1f*overallScale, timing);
		}
		else if(beatID == beatKinds.hatTwo)
		{
			ScaleXTo (1f*XFlipper*overallScale, timing);
			ScaleYTo (0.9f*overallScale, timing);
			MoveTo (initialPosX, initialPosY, timing);
		}
		
		// Only the kick and snare flipper and tail tweens use this doubled duration.
		float lflipperDelay = timing*2;
		switch(beatID)
		{
			case beatKinds.kickDrum:
				mHead.MoveTo (25.75f, 28.15f, timing);
				mHead.RotateTo(0f, timing);
				mChinfat.MoveTo(36.6f, 14.41f, timing);
				mRflipper.RotateTo (25f, lflipperDelay);
				mLflipper.RotateTo (-16f, lflipperDelay);
				mTail.RotateTo (30f, lflipperDelay);
				mTail.MoveTo (-33f, -40.25f, lflipperDelay);
			break;
			
			case beatKinds.hatOne:
				mHead.MoveTo (28.5f, 26.65f, timing);
				mHead.RotateTo(10f, timing);
				mChinfat.MoveTo(36.85f, 11.91f, timing);
			break;
			
			case beatKinds.snareDrum:
				mHead.RotateTo (0f, timing);
				mHead.MoveTo (25.75f, 28.15f, timing);
				mChinfat.MoveTo(36.6f, 14.41f, timing);
				mRflipper.RotateTo (-16f, lflipperDelay);
				mLflipper.RotateTo (25f, lflipperDelay);
				mTail.RotateTo (-10f, lflipperDelay);
				mTail.MoveTo (-36f, -43f, lflipperDelay);
			break;
			
			case beatKinds.hatTwo:
				mHead.RotateTo (-10f, timing);
				mHead.MoveTo (31f, 27.25f, timing);
				mChinfat.MoveTo (41.6f, 18.41f, timing);
			break;
		}
	}
	
	/// <summary>
	/// Kick and snare drop the body 10 units, while the hats restore it. The flippers move in
	/// opposite vertical directions from their shared 12.5 rest height (kick: right down to 7.5,
	/// left up to 17.5; snare reversed), and both hats put them back at 12.5.
	/// </summary>
	private void ManateeTwoDanceTwo(float timing)
	{
		if(beatID == beatKinds.kickDrum || beatID == beatKinds.snareDrum)
		{
			MoveTo (initialPosX, -10f + initialPosY, timing);
			ScaleXTo (1f*XFlipper*overallScale, timing);
			ScaleYTo (0.9f*overallScale, timing);
		}
		else if(beatID == beatKinds.hatOne || beatID == beatKinds.hatTwo)
		{
			MoveTo (initialPosX, initialPosY, timing);
			ScaleXTo (0.9f*XFlipper*overallScale, timing);
			ScaleYTo (1f*overallScale, timing);
		}

				
		switch(beatID)
		{
			case beatKinds.kickDrum:
				mHead.MoveTo (28.2f, 27.1f, timing);
				mHead.RotateTo (0f, timing);
				mChinfat.MoveTo (37.6f, 14.66f, timing);
				mChinfat.RotateTo (0f, timing);
				mRflipper.MoveTo (14f, 7.5f, timing);
				mRflipper.RotateTo (-10f, timing);
				mLflipper.MoveTo (20.5f, 17.5f, timing);
				mLflipper.RotateTo (10f, timing);
				mTail.MoveTo (-35.25f, -43.25f, timing);
				mTail.RotateTo (5f, timing);
			break;
			
			case beatKinds.hatOne:
				mHead.MoveTo (31f, 25.9f, timing);
				mHead.RotateTo (15f, timing);
				mChinfat.MoveTo (38.6f, 12.66f, timing);
				mChinfat.RotateTo (10f, timing);
				mRflipper.MoveTo (14f, 12.5f, timing);
				mRflipper.RotateTo (0f, timing);
				mLflipper.MoveTo (20.5f, 12.5f, timing);
				mLflipper.RotateTo (0f, timing);
				mTail.MoveTo (-32.75f, -41.5f, timing);
				mTail.RotateTo (30f, timing);
			break;
			
			case beatKinds.snareDrum:
				mHead.MoveTo (25.75f, 28.65f, timing);
				mHead.RotateTo (-15f, timing);
				mChinfat.MoveTo (38.6f, 18.41f, timing);
				mChinfat.RotateTo (0f, timing);
				mRflipper.MoveTo (14f, 17.5f, timing);
				mRflipper.RotateTo (10f, timing);
				mLflipper.MoveTo (20.5f, 7.5f, timing);
				mLflipper.RotateTo (-10f, timing);
				mTail.MoveTo (-35.25f, -43.25f, timing);
				mTail.RotateTo (-10f, timing);
			break;
			
			case beatKinds.hatTwo:
				mHead.MoveTo (32.5f, 25f, timing);
				mHead.RotateTo (20f, timing);
				mChinfat.MoveTo (39.1f, 9.4f, timing);
				mChinfat.RotateTo (20f, timing);
				mRflipper.MoveTo (14f, 12.5f, timing);
				mRflipper.RotateTo (0f, timing);
				mLflipper.MoveTo (20.5f, 12.5f, timing);
				mLflipper.RotateTo (0f, timing);
				mTail.MoveTo (-32.75f, -41.5f, timing);
				// The tail goes to 40 degrees here, and hatOne sends it to 30, which is its
				// assembled angle.
				mTail.RotateTo (40f, timing);
			break;
		}
	}
	
	/// <summary>
	/// Only the head, chin fat and body scale move, so the flippers, tail and body position keep
	/// whatever the last dance beat set. The non-kick branch rotates the head to 0 rather than to
	/// the dance's assembled angle.
	/// </summary>
	private void ManateeRWNod(float timing)
	{	
		if(manateeType == 1)
		{
			// Only kickDrumRW dips the head; hatRW and any beatType above 6 take the else branch.
			if(beatID == beatKinds.kickDrumRW)
			{
				mHead.MoveTo (26.25f, 13.75f, timing);
				mHead.RotateTo(20f, timing);
				mChinfat.MoveTo (33.35f, -4.2f, timing);
				
				ScaleXTo (0.95f*XFlipper*overallScale, timing);
				ScaleYTo (1f*overallScale, timing);
			}
		  else
			{
				mHead.MoveTo (25.86f, 13.75f, timing);
				mHead.RotateTo (0f, timing);
				mChinfat.MoveTo (38.55f, 1.5f, timing);
				
				ScaleXTo (1f*XFlipper*overallScale, timing);
				ScaleYTo (0.95f*overallScale, timing);
			}
		}
		else
		{
			if(beatID == beatKinds.kickDrumRW)
			{
				mHead.MoveTo (32.05f, 25.45f, timing);
				mHead.RotateTo(20f, timing);
				mChinfat.MoveTo (37.35f, 10.16f, timing);
				ScaleXTo (0.95f*XFlipper*overallScale, timing);
				ScaleYTo (1f*overallScale, timing);
			}
			else
			{
				mHead.MoveTo (32.05f, 25.7f, timing);
				mHead.RotateTo (0f, timing);
				mChinfat.MoveTo (39.85f, 15.16f, timing);	
				ScaleXTo (1f*XFlipper*overallScale, timing);
				ScaleYTo (0.95f*overallScale, timing);
			}
		}
	}
}
