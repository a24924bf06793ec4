/*
 * Configures "star1-4" particles emitted across 360 degrees with high speed and dampening of 20;
 * sizes multiply hdScale, read from GamePlay.sharedGamePlay at construction.
 */
using UnityEngine;

public class BigBangStars : FParticleDefinition
{
	public BigBangStars() : base("star1-4")
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		emitAngleVar = 360;
		
		SetStartColor(0.9f, 0.9f, 1, 1);
		SetEndColor(0.5f, 0.5f, 1, 0.6f);
		
		startScale = 0.65f * scale;
		startScaleVar = 0.15f * scale;
		
		endScale = 0.15f * scale;
		endScaleVar = 0.06f * scale;
		
		lifetime = 2.5f;
		lifeVar = 0.6f;
		
		accelY = -150;
		accelYVar = 120;
		speed = 2800;
		speedVar = 450;
		
		dampeningPercent = 20;
	}
}
