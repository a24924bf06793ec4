/*
 * Configures a "softBlob1" puff emitted in all directions, whose end color repeats the start color
 * but with alpha 0.
 */
using UnityEngine;

public class ZapPuff : FParticleDefinition
{
	public ZapPuff() : base("softBlob1")
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		emitAngleVar = 360;
		
		speed = 300;
		speedVar = 30;
		
		SetStartColor(0.6f, 0.3f, 0.3f, 0.6f);
		SetEndColor(0.6f, 0.3f, 0.3f, 0);
		
		startScale = 2.1f * scale;
		startScaleVar = 0.25f;
		
		endScale = 3.25f * scale;
		endScaleVar = 0.25f;
		
		lifetime = 0.45f;
		lifeVar = 0.05f;
		
		dampeningPercent = 8;
	}
}
