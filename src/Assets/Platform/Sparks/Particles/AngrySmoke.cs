using UnityEngine;

public class AngrySmoke : FParticleDefinition
{
	public AngrySmoke(string elementName) : base(elementName) 
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		//FParticle self-related setup
		emitAngle = 45;
		emitAngleVar = 60;
		
		//FParticle Physics
		accelY = -25;
		
		dampeningPercent = 7;
		speed = 170;
		speedVar = 60;
		
		//FParticle Time friendly
		lifetime = 0.8f;
		lifeVar = 0.2f;
		
		//FParticle Color
		startColor = new Color(1, 1, 1, 0.8f);
		endColor = new Color(1, 0.75f, 1, 0);
		
		//FParticle Size Friendly
		startScale = 1 * scale;
		startScaleVar = 0.15f * scale;
		
		endScale = 0.2f * scale;
		endScaleVar = 0.07f * scale; 
		
		//Miscell
		startRotationVar = 80;
		endRotationVar = 80;
		
		//check FParticleDefinition...
	}
}
