/*
 * Configures rocket flame particles for the given element; sizes are multiplied by hdScale, which
 * is read once from GamePlay.sharedGamePlay during construction.
 */
using UnityEngine;

public class RocketFlames : FParticleDefinition
{
	public RocketFlames(string elementName) : base(elementName) 
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
			//particles emit from behind the rocket
		emitAngle = 90;
		emitAngleVar = 4;
		
			//our speed
		speed = 250;
		speedVar = 2;

		endRotationVar = 10;
		
		SetStartColor(0.4f, 0.2f, 0f, 1f);
		SetEndColor(0f, 0f, 0.8f, 0f); 
		
		startScale = 3f * scale;
		startScaleVar = 0.25f * scale;
		
		endScale = 4f * scale;
		endScaleVar = 0.2f * scale;


		lifetime = 0.35f;
	}
}
