/*
 * Configures "expLine1" particles oriented to their start angle, with Y sizes computed from the X
 * settings.
 */
using UnityEngine;

public class BigBangLines : FParticleDefinition
{
	public BigBangLines() : base("expLine1")
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		emitAngleVar = 15;
		orientToStartAngle = true;
		
		SetStartColor(1, 0.8f, 0.5f, 1);
		SetEndColor(0.5f,0.1f,0.1f,0.25f);
		
		startScale = 3f * scale; 
		startScaleVar = 0.5f * scale;
		
		endScale = 1f * scale;
		endScaleVar = 0.25f * scale;
		
		// These read startScale and startScaleVar, so they must stay after them; at hdScale 1,
		// startScaleY is 3, endScaleY is 0.75, and both Y variances are 0.25.
		startScaleY = startScale;
		startScaleYVar = startScaleVar * 0.5f;
		
		endScaleY = startScale * 0.25f;
		endScaleYVar = startScaleVar * 0.5f;
		
		lifetime = 0.3f;
		lifeVar = 0.1f;
		
		speed = 1800;
		speedVar = 200;
		
		dampeningPercent = 14;
	}
}
