/*
 * Configures long-lived "smokePuff1-3" particles with a narrow emit spread, a near-transparent
 * start alpha and rotation toward about 160 degrees; sizes multiply hdScale at construction.
 */
using UnityEngine;

public class BigBangSmoke : FParticleDefinition
{
	public BigBangSmoke() : base("smokePuff1-3")
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		emitAngleVar = 8;
		
		SetStartColor(0.8f, 0.8f, 1f, 0.055f);
		SetEndColor(0.2f, 0.2f, 0.4f, 0);
		
		startScale = 4f * scale;
		startScaleVar = 0.15f *scale;
		
		endScale = 2 * scale;
		endScaleVar = 0.1f * scale;
		
		lifetime = 3.5f;
		lifeVar = 0.85f;
		
		accelY = -40;
		speed = 940;
		speedVar = 75;
		
		startRotation = 0;
		endRotation = 160;
		endRotationVar = 20;
		
		dampeningPercent = 8f;
	}
}
