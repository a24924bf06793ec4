/// SATELLITE CLASS ///

using UnityEngine;

/// <summary>
/// Moves one tinted sprite around a tilted, flattened orbit each frame and fakes depth with size,
/// colour and draw order. The constructor turns the start angle into positions and velocities on
/// two axes in a flat orbit plane. UpdateOrbit then swings each axis back and forth through zero,
/// rotates the point by zAngle, squashes y by incline and offsets it by the centre. ypos drives the
/// scale and dimming, and crossing ypos zero moves the container to the front or back. orbitPaused
/// freezes every step.
/// </summary>
public class Satellite : FContainer
{
	#region Fields
	private AnimObject puppetSprite;
	private float cosTheta;
	private float sinTheta;
	private float maxSpeed;
	private float dist;
	private float incline;
	
	private Vector2 originPoint;
	
	private Color baseColor;
	private Color currentColor;
	
	private float accel;
	private int orbitFlipped;
	private int direction;
	
	private float xpos;
	private float xvel;
	private float ypos;
	private float yvel;
	private bool xDec;
	private bool yDec;
	
	private float rotatedXpos;
	private float rotatedYpos;

	private bool m_orbitPaused;
	#endregion

	#region Properties
	public bool orbitPaused
	{
		get { return m_orbitPaused; }
		set { m_orbitPaused = value; }
	}
	#endregion

	#region Methods
	public Satellite(string spriteName, Vector2 orbitCenter, float orbitDist, float orbSpeed, float zAngle, 
		             float orbIncline, float orbStartAngle, bool clockwise, bool orbFlipped, Color tintColor)
	{
		orbitPaused = false;
		// setting up the initial orbit variables
		float radianAngle = zAngle * UnityEngine.Mathf.Deg2Rad;
		cosTheta = UnityEngine.Mathf.Cos(radianAngle);
		sinTheta = UnityEngine.Mathf.Sin(radianAngle);
		
		maxSpeed = orbSpeed;
		
		dist = orbitDist;
		
		incline = orbIncline;
		// 0 collapses y to a line and gives the strongest depth scaling, while 1 keeps the full y
		// swing with no scaling.
		if(incline > 1)
		{
			incline  = 1;
		}
		if(incline < 0)
		{
			incline = 0;
		}
		
		originPoint = orbitCenter;
		
		puppetSprite = new AnimObject(spriteName);
		this.AddChild(puppetSprite);
		
		// Stuff to do with colour tinting
		baseColor = tintColor;
		currentColor = baseColor;
		puppetSprite.SetColor(baseColor);
		
		// determine the acceleration from the time needed to cover the orbit distance
		float time = dist / (maxSpeed * 0.5f);
		accel = maxSpeed / time;
		
		// initial orbit position and flip variables
		float runTimeAngle = orbStartAngle;
		// Kept below 360 so that dividing by 90 gives a quadrant of 3 at most.
		if(runTimeAngle >= 359.9f)
		{
			runTimeAngle = 359.9f;
		}
		if(runTimeAngle < 0)
		{
			runTimeAngle = 0;
		}
		if(orbFlipped == true)
		{
			orbitFlipped = 1;
			runTimeAngle -= 180;
			if(runTimeAngle < 0)
			{
				runTimeAngle += 360;
			}
		}
		else
		{
			orbitFlipped = -1;
		}
		if(clockwise == true)
		{
			direction = 1;
		}
		else
		{
			direction = -1;
		}
		
		// The whole part picks the quadrant and the fraction places the start within it. An angle
		// of 0 starts at (0, -dist) and 90 starts at (dist, 0). An angle of 135 gives quadrant 1
		// with fraction 0.5, so both positions are dist/2 and each axis carries half of maxSpeed.
		runTimeAngle /= 90;
		int quadrant = (int)runTimeAngle;
		runTimeAngle -= quadrant;
		
		switch(quadrant)
		{
			case 0:	xpos = runTimeAngle * dist;
					xvel = ((1 - runTimeAngle) * maxSpeed) * direction * orbitFlipped;
					ypos = (1 - runTimeAngle) * -dist;
					yvel = (runTimeAngle * maxSpeed) * direction * orbitFlipped;
					xDec = true;
					yDec = false;
					break;
				
			case 1:	xpos = (1 - runTimeAngle) * dist;
					xvel = ((runTimeAngle) * -maxSpeed) * direction * orbitFlipped;
					ypos = runTimeAngle * dist;
					yvel = ((1 - runTimeAngle) * maxSpeed) * direction * orbitFlipped;
					xDec = true;
					yDec = true;
					break;
				
			case 2:	xpos = runTimeAngle * -dist;
					xvel = ((1 - runTimeAngle) * -maxSpeed) * direction * orbitFlipped;
					ypos = (1 - runTimeAngle) * dist;
					yvel = (runTimeAngle * -maxSpeed) * direction * orbitFlipped;
					xDec = false;
					yDec = true;
					break;
				
			case 3:	xpos = (1 - runTimeAngle) * -dist;
					xvel = (runTimeAngle * maxSpeed) * direction * orbitFlipped;
					ypos = runTimeAngle * -dist;
					yvel = ((1 - runTimeAngle) * -maxSpeed) * direction * orbitFlipped;
					xDec = false;
					yDec = false;
					break;
					
			default: break;
		}
		
		// listen for update for orbit movement
		ListenForUpdate(UpdateOrbit);

	}
	
	public AnimObject AccessPuppetSprite()
	{
		return puppetSprite;
	}
	
	private void UpdateOrbit()
	{
		if(m_orbitPaused == true)
		{
			return;
		}
		xpos += xvel;
		ypos += yvel;
		
		rotatedXpos = xpos * cosTheta - ypos * incline * sinTheta;
		rotatedYpos = xpos * sinTheta + ypos * incline * cosTheta;
		
		x = rotatedXpos + originPoint.x;
		y = rotatedYpos + originPoint.y;
		
		// ypos / dist * orbitFlipped runs from about -1 to 1. With incline 0 the scale therefore
		// spans 0.8 to 1.2, and with incline 1 it stays at 1.
		scale = (ypos / dist * orbitFlipped) * (1 - incline) * 0.2f + 1;
		
		// Colour tinting Stuff
		float percentDim = scale - 0.2f;
		// Blue dims half as much as red and green. At scale 0.8, percentDim is 0.6 and blueDim is
		// 0.8, which tints the far side blue.
		float blueDim = 1 - ((1-percentDim) * 0.5f);
		
		currentColor.r = baseColor.r * percentDim;
		currentColor.g = baseColor.g * percentDim;
		currentColor.b = baseColor.b * blueDim;
		
		puppetSprite.SetColor(currentColor);
		// End of tinting Stuff
		float halfAccel = accel * 0.5f;
		// When x comes back to zero it snaps there and restarts half a step short of full speed
		// the other way. y velocity is zeroed, and the return skips the y step for this frame.
		if(xDec == true)
		{
			if(xpos <= 0)
			{
				xpos = 0;
				xvel = -maxSpeed + halfAccel;
				yvel = 0;
				xDec = false;
				return;
			}
			else
			{
				xvel -= accel;
			}
		}
		else
		{
			if(xpos >= 0)
			{
				xpos = 0;
				xvel = maxSpeed - halfAccel;
				yvel = 0;
				xDec = true;
				return;
			}
			else
			{
				xvel += accel;
			}
		}
		
		// Each y zero crossing reorders the container among its siblings. orbitFlipped swaps which
		// crossing sends it to the back and which brings it to the front.
		if(yDec == true)
		{
			yvel -= accel;
			if(ypos <= 0)
			{
				ypos = 0;
				yvel = -maxSpeed + halfAccel;
				xvel = 0;
				yDec = false;
				
				if(orbitFlipped == 1)
				{
					this.MoveToBack();
				}
				else
				{
					this.MoveToFront();
				}
			}
		}
		else
		{
			yvel += accel;
			if(ypos >= 0)
			{
				ypos = 0;
				yvel = maxSpeed - halfAccel;
				xvel = 0;
				yDec = true;
				
				if(orbitFlipped == 1)
				{
					this.MoveToFront();
				}
				else
				{
					this.MoveToBack();
				}
			}
		}
	}
	#endregion

}
