/*
 * Configures "star1-4" particles whose size grows from 0.5 to 0.8 times hdScale, with acceleration
 * on both axes and flicker; hdScale is read at construction.
 */
using UnityEngine;

public class AvgBonusParticles : FParticleDefinition
{
	public AvgBonusParticles() : base("star1-4")
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		SetStartColor(1, 0.9f, 1, 1);
		SetEndColor(1, 0.4f, 0.4f, 1);
		
		emitAngle = 300;
		
		startScale = 0.5f * scale;
		
		endScale = 0.8f * scale;
		
		lifetime = 0.55f;
		
		accelY = -200;
		accelX = -700;
		
		speed = 190;
		speedVar = 20;

		startRotation = 0; //makes looking a bit more polished
		endRotation = 0;
		endRotationVar = 360;
		
		flickerIntensity = 0.4f;
		flickerSpeed = 3;
		
	}
}
