/*
 * Lays out ten orange sprites, the last three peeled with a peel sprite attached, and animates
 * them per beat. Beats 1 and 3 squish and lower the oranges in an alternating pattern, beats 2 and
 * 4 stretch the peels, and beat 5 rocks the peels and the oranges in opposite directions. A check
 * on lastBeat drops beats that do not advance the 1-to-4 sequence.
 */
using UnityEngine;

public class BGTopLayerScr27 : BGObjectsContainerX
{
	private AnimObject orangePeel1;
	private AnimObject orangePeel2;
	private AnimObject orangePeel3;
	
	private AnimObject[] orangeArr;
	
	// Constructor
	public BGTopLayerScr27(Vector2 cSize) : base(cSize)
	{
		CalcBeatStrengthRangeFromOneTo(1.4f);
		
		// Parallel placement tables with ten entries each: indexes 0-6 are whole oranges and 7-9
		// peeled ones.
		float[] xMapArr			= new float[]{11.8f,-172.95f,62.10f,110.25f,-127.15f,-86.8f,144f,
			41f,-97f, 96.0f};
		
		float[] yMapArr			= new float[]{312.45f,165.4f,-269.7f,245.4f,247.8f,-138.6f,-168.65f,
			116.3f,-5.7f,-70.2f};
		
		float[] scaleMapArr 	= new float[]{0.45f,0.75f,0.8f,0.6f,0.66f,0.9f,0.7f,
			0.94f,1f,0.9f};
		
		// Red and blue channels for each whole orange, with green fixed at 1; only the first seven
		// entries are read.
		float[] colorX		= new float[]{0.6f,0.8f,0.8f,1f,0.8f,1f,1f};
		float[] colorZ		= new float[]{0.698f,0.898f,0.898f,0.898f,1f,1f,1f,1f};
		 
		orangeArr = new AnimObject[10];
		
		AnimObject orangeDy;
		AnimObject orangeDy1;
		AnimObject orangeDy2;
		
		FAtlasManager _manager = Futile.atlasManager;
		
		FAtlasElement _orangeIn = _manager.GetElementWithName("orangec");
		FAtlasElement _orangeOut = _manager.GetElementWithName("orangePeeled");
		FAtlasElement _orangePeel = _manager.GetElementWithName("orangePeel");
		
		for(int i = 0; i < 7; i++)
		{
			orangeDy = new AnimObject(_orangeIn);
			orangeDy.SetColorRGB(colorX[i],1f,colorZ[i]);
			orangeDy.scale = scaleMapArr[i];
			orangeDy.SetPosition(xMapArr[i],yMapArr[i]);
			
			orangeDy.StoreInitialShapeAndPos();
			AddChild(orangeDy);
			orangeArr[i] = orangeDy;
		}
		
		int arrCount = 7;
		
		orangeDy1 = new AnimObject(_orangeOut);
		orangeDy1.scale = scaleMapArr[arrCount];
		orangeDy1.SetPosition(xMapArr[arrCount],yMapArr[arrCount]);
		
		orangePeel1 = new AnimObject(_orangePeel);
		// Offset from the orange's sprite size; the anchor (0.5, 0) pins the peel at its bottom
		// centre, so ScaleYTo stretches it upward from that edge.
		orangePeel1.SetPosition(orangeDy1.sprWidth*0.008f,orangeDy1.sprHeight*0.05f);
		orangePeel1.SetAnchor(0.5f,0f);
		orangePeel1.StoreInitialShapeAndPos();

		// The peel's shape is stored before it is parented, and the orange's only after it has its
		// peel.
		orangeDy1.AddChild(orangePeel1);
		
		orangeDy1.StoreInitialShapeAndPos();
		orangeArr[arrCount] = orangeDy1;
		AddChild(orangeDy1);
		
		arrCount ++;
		
		orangeDy2 = new AnimObject(_orangeOut);
		orangeDy2.scale = scaleMapArr[arrCount];
		orangeDy2.SetPosition(xMapArr[arrCount],yMapArr[arrCount]);

		orangePeel2 = new AnimObject(_orangePeel);
		orangePeel2.SetPosition(orangeDy2.sprWidth*0.008f,orangeDy2.sprHeight*0.05f);
		orangePeel2.SetAnchor(0.5f,0f);
		orangePeel2.StoreInitialShapeAndPos();

		orangeDy2.AddChild(orangePeel2);
		
		
		orangeDy2.StoreInitialShapeAndPos();
		orangeArr[arrCount] = orangeDy2;
		AddChild(orangeDy2);
		
		arrCount ++;
		
		orangeDy = new AnimObject(_orangeOut);
		orangeDy.scale = scaleMapArr[arrCount];
		orangeDy.SetPosition(xMapArr[arrCount],yMapArr[arrCount]);

		orangePeel3 = new AnimObject(_orangePeel);
		orangePeel3.SetPosition(orangeDy.sprWidth*0.008f,orangeDy.sprHeight*0.05f);
		orangePeel3.SetAnchor(0.5f,0f);
		orangePeel3.StoreInitialShapeAndPos();

		orangeDy.AddChild(orangePeel3);
		
		orangeDy.StoreInitialShapeAndPos();
		orangeArr[arrCount] = orangeDy;
		AddChild(orangeDy);
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)
	{
		// While lastBeat is below 4, any beat not greater than it is ignored: after beat 2, beats
		// 1 and 2 are dropped and 3 passes. Beat 5 never sets lastBeat, so after beat 4 every beat
		// runs until a beat 1-3 restarts the count.
		if((lastBeat < 4) & (beatType <= lastBeat))
		{
			return;
		}
		
		float sizeA	= normM*songLev+normA;
		float sbtA	= singleBeatTime*0.9f;
		// With sizeA 1, sqA is 0.2, so beat 1 squishes even-index oranges to 1.05 and odd ones to
		// 1.1.
		float sqA	= 0.2f*sizeA;
		
		AnimObject orangeArrSpr;
		
		switch(beatType)
		{
		case 1:
			// Reset so the pattern always starts at index 0; the ten toggles leave the flag false
			// again.
			switchFlag = false;
			for(int i = 0; i<10; i++)
			{
				orangeArrSpr = orangeArr[i];
				if(switchFlag)
				{
					orangeArrSpr.SquishXScaleTo(0.9f+sqA,sbtA);
					orangeArrSpr.MoveBy(0f,-5f,sbtA);
				}
				else
				{
					orangeArrSpr.SquishXScaleTo(0.85f+sqA,sbtA);
					orangeArrSpr.MoveBy(0f,-2f,sbtA);
				}
				switchFlag = !switchFlag;
			}
			lastBeat = 1;
			break;
		case 2:
			// All three targets come from orangePeel1's initialScale; beat 2 stretches peels 1 and
			// 3 more than peel 2, and beat 4 reverses that.
			orangePeel2.ScaleYTo(orangePeel1.initialScale*1.1f,sbtA);
			orangePeel1.ScaleYTo(orangePeel1.initialScale*1.3f,sbtA);
			orangePeel3.ScaleYTo(orangePeel1.initialScale*1.3f,sbtA);
			lastBeat = 2;
			break;
		case 3:
			switchFlag = false;
			for(int i = 0; i<10; i++)
			{
				orangeArrSpr = orangeArr[i];
				if(switchFlag)
				{
					orangeArrSpr.SquishXScaleTo(0.85f+sqA,sbtA); 
					orangeArrSpr.MoveBy(0f,-3f,sbtA);
				}
				else
				{
					orangeArrSpr.SquishXScaleTo(0.9f+sqA,sbtA);
					orangeArrSpr.MoveBy(0f,-8f,sbtA);
				}					
				switchFlag = !switchFlag;
			}
			lastBeat = 3;
			break;
		case 4:
			orangePeel2.ScaleYTo(orangePeel1.initialScale*1.3f,sbtA);
			orangePeel1.ScaleYTo(orangePeel1.initialScale*1.1f,sbtA);
			orangePeel3.ScaleYTo(orangePeel1.initialScale*1.1f,sbtA);
			lastBeat = 4;
			break;
		case 5:
			int sign;
			// switchFlag is false after any beat 1 or 3 loop, so the first beat 5 after one uses
			// sign 1; each further beat 5 flips it.
			if(switchFlag)
				sign = -1;
			else
				sign = 1;
			switchFlag = !switchFlag;
			
			orangePeel1.RotateBy(10f*sign,sbtA);
			orangePeel1.MoveBy(0f,4f*sign,sbtA);
			orangePeel1.ScaleYTo(orangePeel1.initialScale*1.15f,sbtA);
			orangePeel2.RotateBy(10f*sign,sbtA);
			orangePeel2.MoveBy(0f,4f*sign,sbtA);
			orangePeel2.ScaleYTo(orangePeel1.initialScale*1.15f,sbtA);
			orangePeel3.RotateBy(10f*sign,sbtA);
			orangePeel3.MoveBy(0f,4f*sign,sbtA);
			orangePeel3.ScaleYTo(orangePeel1.initialScale*1.15f,sbtA);

			for(int i = 0; i<10; i++)
			{
				orangeArrSpr = orangeArr[i];
				// Oranges turn against the peels: sign 1 rotates each peel by 10 and every orange
				// by -10.
				orangeArrSpr.RotateBy(-10f*sign,sbtA);					
				orangeArrSpr.SquishXScaleTo(0.95f+sqA,sbtA);
			}
			break;
		default:
			break;
		}
	}
}
