/*
 * Throws a sprite. StartDummyHat shows it and subscribes UpdateHat, which each frame adds
 * velocity, lowers yVel by 0.98 and spins the sprite toward xVel's sign.
 */
using RXRandomExtensions;
using UnityEngine;

public class DummyHat : FSprite
{
	public DummyHat(string spriteName) : base (spriteName)
	{
	}
	
	private float xVel;
	private float yVel;
	private float lowerLimit;
	private float rotAmount;

	public void StartDummyHat(float velX, float velY)
	{
		xVel = velX;
		yVel = velY;
		this.isVisible = true;
		this.lowerLimit = Futile.screen.height * -0.75f;
		this.rotAmount = 15f + RXRandom.Float(15f);
			
		this.ListenForUpdate (new Futile.FutileUpdateDelegate(UpdateHat));
	}
	
	private void UpdateHat()
	{
		this.x += xVel;
		this.y += yVel;
		
		yVel -= 0.98f;
		
		if(this.xVel > -0.0f)
		{
			this.rotation += rotAmount;
		}
		else
		{
			this.rotation -= rotAmount;
		}
		
		// Once the sprite is more than three quarters of the screen height below the origin, it
		// unsubscribes and hides.
		if(this.y < lowerLimit)
		{
			this.StopDummyHat();
		}
	}	
	
	public void StopDummyHat()
	{
		this.RemoveListenForUpdate();
		this.isVisible = false;
	}
	
}
