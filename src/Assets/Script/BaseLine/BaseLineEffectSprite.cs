using UnityEngine;

/** These sprites appear on the baseline and fly across the screen, changing color
 * as you go through each GoalLevel */
public class BaseLineEffectSprite : FSprite
{
	private float sWidth; //the width of the screen
	private int myXDirection; //1 is left to right, -1 is right to left, so we can setup the same sprite but from left to right or right to left...
	
	private float horiScale; //base scale
	
	//x value where the sprite should "stop," also the position where the sprite is reset to whatever direction it is traveling in.
	private float endX;
	private float startX; 
	
	//the opacity scaler is used to resset the opacity based on where the sprite's current position.
	private float opacScaler; //holds (stX / opacityOfLine) which is used to direct the opacity of this line
	
	//the speed on a success is much higher...
	private float baseSpeed; //reference for current success speed.
	private float movementSpeed; //current speed based on success / level
	
	public BaseLineEffectSprite(string spriteName, int xDirection) : base(spriteName)
	{
		sWidth = Futile.screen.width;
		
		//make the sprite travel in the direction we need
		if(xDirection == 1)
		{
			this.flipX = true;
			myXDirection = 1;
		}else
		{
			myXDirection = -1;
		}
		
		this.color = GamePlay.boltRed;
		
		//Scale and then position the sprite...
		horiScale = 3;
		this.scaleY = 3;
		
		//reposition also grabs x width so we need to make sure scale is already set...
		RepositionEffectSprite();
		
		//set it to a random location so we have multiple 'baseElements' traveling at the same time...
		float newX = (startX * RXRandom.Float());
		this.x = newX;
	}
	
	//set this sprite's scale, x, y, alpha, and movementspeed member variables
	private void RepositionEffectSprite()
	{
		//resize this sprite randomly
		this.scaleX = RXRandom.Float() + horiScale;
		
		endX = 0; //reset position to center of the screen
			//the below is the starting position, slight negative so that it doesnt show before moving..
		startX = ((sWidth * -0.5f) - ((this.textureRect.width * 0.5f) * this.scaleX)); 
		startX *= myXDirection;
		
		x = startX;
		
		//reset opacity based on where the sprite currently is and the opactiy of the entire line
		alpha = BaseLine.sharedBaseLine.particleOpacity;
		
		opacScaler = startX / alpha;
		
		baseSpeed = alpha * 1.275f;  //1.275 == 0.3 * 4.25; 0.3 is the range of opacity for the line...
		movementSpeed = (RXRandom.Float() + 1) * baseSpeed * myXDirection ;
	}
	
	/* called on each update, move the sprite in the direction it needs to go and reposition the element if its gone off screen
		or reset the opacity */
	public void UpdateEffectSprite()
	{
		//movement speed is returned one would assume in pixelspeed per second
		//but its not, it speeds up x * (speed of level)
		movementSpeed *= 1.005f;
		
		x += movementSpeed;
		
		if(myXDirection == 1)
		{
			if(x > endX)
				{RepositionEffectSprite();}
		}else
		{
			if(x < endX)
				{RepositionEffectSprite();}
		}
		
		alpha = x / opacScaler;
	}
	
	public void ResetEffectSpriteWithColor(Color newColor)
	{
		Go.killAllTweensWithTarget(this);
		RepositionEffectSprite();
		this.x = startX * RXRandom.Float();
		
		color = newColor;
	}
}
