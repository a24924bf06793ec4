/*
 * Configures "expLine3-1" particles oriented to their start angle, with separate Y sizes derived
 * from the X values.
 */
using UnityEngine;

public class BigBangFlash : FParticleDefinition
{
	public BigBangFlash() : base("expLine3-1")
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		emitAngleVar = 15;
		orientToStartAngle = true;
		
		SetStartColor(1, 0.8f, 0.5f, 1);
		SetEndColor(0.5f,0.1f,0.1f,0.25f);
		
		startScale = 1.5f * scale; 
		startScaleVar = 0.25f * scale;
		
		endScale = 3f * scale;
		endScaleVar = 0.35f * scale;
		
		// This must follow the startScale lines: at hdScale 1, startScaleY is 1.5 × 2.5 = 3.75,
		// and endScaleY below is 0.75, also taken from startScale.
		startScaleY = startScale * 2.5f;
		startScaleYVar = startScaleVar;
		
		endScaleY = startScale * 0.5f;
		endScaleYVar = startScaleVar * 0.5f;
		
		lifetime = 0.2f;
		lifeVar = 0.05f;
		
		speed = 950;
		speedVar = 150;
		
		dampeningPercent = 5;
	}
}
