/*
 * Fires a timed series of plain LightningBolt strikes outward from a circle around a center point.
 * A fixed pool of seven bolts is used in turn. TriggerZapBurst stores the burst settings and fires
 * the first bolt. Each UpdateCluster call picks a random direction and length, fires the next
 * pooled bolt and plays a bolt sound. While the count allows, it schedules itself again through
 * Futile's delayed callback. ResetBoltCluster cancels the pending callback and resets every bolt.
 */
using UnityEngine;
using System;	

public class LightningCluster : FContainer
{
	#region members
	private LightningBolt zapBolt1;
	private LightningBolt zapBolt2;
	private LightningBolt zapBolt3;
	private LightningBolt zapBolt4;
	private LightningBolt zapBolt5;
	private LightningBolt zapBolt6;
	private LightningBolt zapBolt7;
	private int boltStock;
	private int boltCounter;
	private int boltSwitcher;
	private int maxBolts;
	private Vector2 boltStartPoint = new Vector2(0,0);
	private Vector2 boltEndPoint = new Vector2(0,0);
	private Color burstColor = Color.white;
	private float originX;
	private float originY;
	private float circleRadius;
	private float timeTilNextBolt;
	private bool randomColors;
	private float clusterBrightness;
	#endregion must-haves
	//    ================================================

	public LightningCluster ()
	{
		this.zapBolt1 = new LightningBolt(false);
		this.zapBolt2 = new LightningBolt(false);
		this.zapBolt3 = new LightningBolt(false);
		this.zapBolt4 = new LightningBolt(false);
		this.zapBolt5 = new LightningBolt(false);
		this.zapBolt6 = new LightningBolt(false);
		this.zapBolt7 = new LightningBolt(false);
		
		this.AddChild(this.zapBolt1);
		this.AddChild(this.zapBolt2);
		this.AddChild(this.zapBolt3);
		this.AddChild(this.zapBolt4);
		this.AddChild(this.zapBolt5);
		this.AddChild(this.zapBolt6);
		this.AddChild(this.zapBolt7);
			
		// Must equal the number of pooled bolts and switch cases; if more than seven bolts are in
		// flight, ShootBolt restarts one that is still animating.
		this.boltStock = 7;
	}
	
	private void SetRandomColor()
	{
		// The six cases are the six ways to give red, green and blue one free channel, one
		// near-full channel and one low channel.
		float whiteHigh = (float)RXRandom.Float();
		float midHigh = (float)(RXRandom.Float() * 0.2235f + 0.7765f); // 255 - 56
		float low = (float)(RXRandom.Float() * 0.2235f); // 0 - 56
		
		int randomChoice = RXRandom.Int(6);
		switch(randomChoice)
		{
		case 0:
			this.burstColor.r = whiteHigh;
			this.burstColor.g = midHigh;
			this.burstColor.b = low;
			break;
		case 1:
			this.burstColor.r = low;
			this.burstColor.g = midHigh;
			this.burstColor.b = whiteHigh;
			break;
		case 2:
			this.burstColor.r = whiteHigh;
			this.burstColor.g = low;
			this.burstColor.b = midHigh;
			break;
		case 3:
			this.burstColor.r = midHigh;
			this.burstColor.g = low;
			this.burstColor.b = whiteHigh;
			break;
		case 4:
			this.burstColor.r = midHigh;
			this.burstColor.g = whiteHigh;
			this.burstColor.b = low;
			break;
		case 5:
			this.burstColor.r = low;
			this.burstColor.g = whiteHigh;
			this.burstColor.b = midHigh;
			break;
		default:
			this.burstColor.r = 255;
			this.burstColor.g = 255;
			this.burstColor.b = 255;
			break;
		}
		
	
	}
	
	private void CalcTargetUsingAngleAndDist(float angle, float bDist, float orX, float orY)
	{ 
		// Degrees to radians; the end point is (−d·sin, d·cos) from the origin, so angle 0 points
		// up and 90 points left, e.g. 90 and 300 give (−300, 0).
		float radAngle = 0.0174532925f * angle;
		
		float cosAngle = Mathf.Cos(radAngle);
		float sinAngle = Mathf.Sin(radAngle);
		
		float endX = -bDist * sinAngle;
		float endY = bDist * cosAngle;
		
		this.boltEndPoint.x = endX + orX;
		this.boltEndPoint.y = endY + orY;
	}
	
	private void CalcBoltStartPos(float oX, float oY, Vector2 targetPos, float offsetAmount )
	{	
		// Moves the start out from the center toward the end point by the radius, e.g. center
		// (0,0), end (0,400) and radius 50 give (0,50); the minimum distance of 300 keeps this
		// vector non-zero.
		Vector2 shiftVector = new Vector2(targetPos.x - oX, targetPos.y - oY);
		shiftVector.Normalize();
		
		this.boltStartPoint.x = oX + shiftVector.x * offsetAmount;
		this.boltStartPoint.y = oY + shiftVector.y * offsetAmount;
	}
	
	public void TriggerZapBurst(Vector2 centerPos, float cRadius, int totalZaps, float zapsTiming, Color zapsColor, float brightness)
	{
		this.isVisible = true;
		
		// Capped so that adding the random extra of up to 0.15 for each bolt keeps brightness at
		// or below 1.
		if(brightness > 0.85f)
			brightness = 0.85f;
		
		this.clusterBrightness = brightness;
		this.circleRadius = cRadius;
		this.boltCounter = 1;
		this.boltSwitcher = 1;
		this.maxBolts = totalZaps;
		this.originX = centerPos.x;
		this.originY = centerPos.y;
		this.timeTilNextBolt = zapsTiming;
		// A blue channel of zero selects random colors for each bolt, so any requested color
		// without blue, such as pure red, is replaced.
		if(zapsColor.b == 0)
		{
			this.randomColors = true;
		}
		else
		{
			this.burstColor = zapsColor;
			this.randomColors = false;
		}
		
		this.UpdateCluster();
	}
	
	public void UpdateCluster()
	{
		int angle = RXRandom.Int(360);
		int distance = RXRandom.Int(200) + 300;

		CalcTargetUsingAngleAndDist(angle, distance, originX, originY);
		CalcBoltStartPos(originX, originY, boltEndPoint, circleRadius	);
		float bBrightness = RXRandom.Float() * 0.15f + this.clusterBrightness;
		
		if(randomColors)
		{
			SetRandomColor();
		}
		   
		// Scheduled before firing, and boltCounter starts at 1. A totalZaps of 3 schedules from
		// the first two calls and fires three bolts; 1 or less fires only one.
		if(boltCounter + 1 <=  maxBolts)
			Futile.instance.StartDelayedCallback(this.UpdateCluster, timeTilNextBolt);

		switch(boltSwitcher)
		{  
			case 1:
				zapBolt1.x = boltStartPoint.x; 
				zapBolt1.y = boltStartPoint.y;
				zapBolt1.ShootBolt(boltEndPoint.x, boltEndPoint.y, burstColor, bBrightness);
			break;
		case 2:
			zapBolt2.x = boltStartPoint.x; 
			zapBolt2.y = boltStartPoint.y;
			zapBolt2.ShootBolt(boltEndPoint.x, boltEndPoint.y, burstColor, bBrightness);
			break;
		case 3:
			zapBolt3.x = boltStartPoint.x; 
			zapBolt3.y = boltStartPoint.y;
			zapBolt3.ShootBolt(boltEndPoint.x, boltEndPoint.y, burstColor, bBrightness);
			break;
		case 4:
			zapBolt4.x = boltStartPoint.x; 
			zapBolt4.y = boltStartPoint.y;
			zapBolt4.ShootBolt(boltEndPoint.x, boltEndPoint.y, burstColor, bBrightness);
			break;
		case 5:
			zapBolt5.x = boltStartPoint.x; 
			zapBolt5.y = boltStartPoint.y;
			zapBolt5.ShootBolt(boltEndPoint.x, boltEndPoint.y, burstColor, bBrightness);
			break;
		case 6:
			zapBolt6.x = boltStartPoint.x; 
			zapBolt6.y = boltStartPoint.y;
			zapBolt6.ShootBolt(boltEndPoint.x, boltEndPoint.y, burstColor, bBrightness);
			break;
		case 7:
			zapBolt7.x = boltStartPoint.x; 
			zapBolt7.y = boltStartPoint.y;
			zapBolt7.ShootBolt(boltEndPoint.x, boltEndPoint.y, burstColor, bBrightness);
			break;
		default:
			break;
		}
		
		boltSwitcher++;
		
		// Wraps the round-robin back to the first bolt.
		if(boltSwitcher > boltStock)
			boltSwitcher = 1;
		boltCounter++;

		// Picks one of two bolt sound files for each bolt.
		int fileNum = RXRandom.Int(2) + 1;
		float blkPitch = RXRandom.Float() * 0.3f + 0.15f;
		FSoundManager.PlaySound("sfx/bolt" + fileNum, blkPitch, 1.0f);
		

	}
	
	public void ResetBoltCluster( )
	{	
		// Cancels the pending next bolt first, so no new bolt fires after the reset.
		Futile.instance.StopDelayedCall(this.UpdateCluster);
		this.zapBolt1.ResetLightningBolt();
		this.zapBolt2.ResetLightningBolt();
		this.zapBolt3.ResetLightningBolt();
		this.zapBolt4.ResetLightningBolt();
		this.zapBolt5.ResetLightningBolt();
		this.zapBolt6.ResetLightningBolt();
		this.zapBolt7.ResetLightningBolt();
	}
	
	
}
