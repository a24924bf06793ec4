using UnityEngine;

/// <summary>
/// Configures a smoke puff for the given element, emitted across 360 degrees and fading from alpha
/// 0.75 to 0, with rotation spreads of 80 at start and end; sizes multiply hdScale.
/// </summary>
public class SmokePuffA : FParticleDefinition
{
	public SmokePuffA(string elementName) : base (elementName)
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		emitAngle = 0;
		emitAngleVar = 360;
		
		//FParticle Color
		SetStartColor(1,0.9f,0.8f, 0.75f);
		SetEndColor(0.4f, 0.4f, 0.4f, 0); 
		
		//FParticle Size Friendly
		startScale = 0.8f * scale;
		startScaleVar = 0.1f * scale;
		
		endScale = 0.2f * scale;
		endScaleVar = 0.05f * scale;
		
		//FParticle Time friendly
		lifetime = 0.6f;
		lifeVar = 0.2f;
		
		speed = 600;
		speedVar = 40;
		
		dampeningPercent = 20f;
		
		startRotationVar = 80;
		endRotationVar = 80;
	}
}
