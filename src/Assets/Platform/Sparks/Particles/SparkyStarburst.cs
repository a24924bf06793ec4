/*
 * Configures particles for the fixed "star1-4" element, so callers pass no name; sizes are hdScale
 * multiples read from GamePlay.sharedGamePlay at construction.
 */
using UnityEngine;

public class SparkyStarburst : FParticleDefinition
{
	public SparkyStarburst() : base("star1-4")
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		emitAngle = 180;
		emitAngleVar = 30;
		
		speed = 450;
		speedVar = 50;
		
		SetStartColor(0.9f, 0.9f, 1, 1);
		SetEndColor(0.5f, 0.5f, 1, 0.6f);
		
		startScale = 0.6f * scale;
		endScale = 0.15f * scale;
		
		lifetime = 0.5f;
		lifeVar = 0.1f;
		
		dampeningPercent = 8;
		startRotation = 0;
		
		accelY = -250;
	}
}
