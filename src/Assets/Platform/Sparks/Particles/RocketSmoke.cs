using UnityEngine;

public class RocketSmoke : FParticleDefinition
{
	public RocketSmoke(string elementName) : base(elementName) 
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		//FParticle self-related setup
		
		//FParticle Physics
		accelY = -120;
		dampeningPercent = 3;
		speed = 320;
		speedVar = 20;
		
		//FParticle Time friendly
		lifetime = 0.4f;
		lifeVar = 0.10f;
		
		//FParticle Color
		SetStartColor(1, 0.8f, 0.6f, 0.7f);
		SetEndColor(0.1f, 0.1f, 0.75f, 0);
		
		//FParticle Size Friendly
		startRotationVar = 80;
		endRotationVar = 80;
	
		startScale = 0.25f * scale;
		startScaleVar = 0.03f * scale;
		
		endScale = 0.625f * scale;
		endScaleVar = 0.2f * scale; 
		
		emitAngle = 270;
		emitAngleVar = 4;
		
		//check FParticleDefinition...
	}
}
