/*
 * Configures a short spark burst for the given element, emitting across 360 degrees; each size
 * value multiplies hdScale, which GamePlay.sharedGamePlay must supply at construction.
 */
using UnityEngine;

public class SparkPop : FParticleDefinition
{
	public SparkPop(string elementName) : base(elementName) 
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		emitAngleVar = 360; //pop in any direction
		
		SetStartColor(1, 0.8f, 0.5f, 1);
		SetEndColor(1, 0.2f, 0.2f, 0.6f);
		
		startScale = 0.8f * scale;
		startScaleVar = 0.1f * scale;
		
		endScale = 0.2f * scale;
		endScaleVar = 0.05f * scale;
		
		lifetime = 0.2f;
		lifeVar = 0.1f;
		
		speed = 150;
		speedVar = 50;
		
		dampeningPercent = 10;
	}
}
