/*
 * Configures "softBlob1" particles emitted around 270 degrees with positive Y acceleration, fading
 * to alpha 0; sizes multiply hdScale read from GamePlay.sharedGamePlay at construction.
 */
using UnityEngine;

public class AngerFlames : FParticleDefinition
{
	public AngerFlames() : base("softBlob1")
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		SetStartColor(0.26f, 0.125f, 0.1f, 0.75f);
		SetEndColor(0.1f, 0.1f, 0.25f, 0);
		
		emitAngle = 270;
		emitAngleVar = 4;
		
		startScale = 2f * scale;
		startScaleVar = 0.1f * scale;
		endScale = 1.5f * scale;
		endScaleVar = 0.1f * scale;
		lifetime = 0.25f;
		lifeVar = 0.01f;
		
		accelY = 800;
		
		speed = 50;
		speedVar = 20;
	}
}
