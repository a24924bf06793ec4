/*
 * Configures spark particles for the given element with a 360-degree emit spread and negative Y
 * acceleration; sizes scale with hdScale, read from GamePlay.sharedGamePlay on construction.
 */
using UnityEngine;

public class ReddishSparks : FParticleDefinition
{
	public ReddishSparks(string elementName) : base(elementName) 
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		flickerSpeed = 3;
		flickerIntensity = 0.35f;
		
		//pop in any direction
		emitAngleVar = 360;
		
		accelY = -250;
		accelYVar = 70;
		
		speed = 220;
		speedVar = 90;
		
		SetStartColor(1, 1, 1, 1);
		SetEndColor(1, 0.7f, 0.7f, 0.75f);
		
		startScale = 1.2f * scale;
		startScaleVar = 0.2f * scale;
		
		endScale = 0.6f * scale;
		
		lifetime = 0.75f;
		lifeVar = 0.2f;
		
		dampeningPercent = 2.4f;
	}
}
