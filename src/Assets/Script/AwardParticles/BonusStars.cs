/*
 * Configures star particles for the given element; only speed, colors, sizes, lifetime, end
 * rotation spread and dampening are set here, with sizes scaled by hdScale.
 */
using UnityEngine;

public class BonusStars : FParticleDefinition
{
	public BonusStars(string elementName) : base(elementName)
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		speed = 200;
		
		SetStartColor(1, 1, 0.7f, 1);
		SetEndColor(1, 0.5f, 0.1f, 0.5f);
		
		startScale = 0.6f * scale;
		endScale = 0.45f * scale;
		
		lifetime = 0.8f;
		
		endRotationVar = 360; //prettiness
		dampeningPercent = 10;
	}
}
