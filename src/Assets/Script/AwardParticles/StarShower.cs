/*
 * Configures "star1-4" particles whose emitter y sits 20 units past Futile.screen.halfHeight, with
 * a 90-degree emit angle and a small X acceleration spread.
 */
using UnityEngine;

public class StarShower : FParticleDefinition
{
	public StarShower() : base("star1-4")
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		emitAngle = 90;
		emitAngleVar = 15;
		
		y = Futile.screen.halfHeight + 20;
		
		startScale = 0.8f * scale;
		startScaleVar = 0.2f * scale;
		
		endScale = 0.6f * scale;
		endScaleVar = 0.1f * scale;
		
		lifetime = 2.5f;
		lifeVar = 0.4f;
		
		accelY = -100;
		accelYVar = 25;
		
		accelXVar = 60;
		
		speed = 200;
		speedVar = 50;
		
		flickerIntensity = 0.25f;
		flickerSpeed = 2;
	}
}
