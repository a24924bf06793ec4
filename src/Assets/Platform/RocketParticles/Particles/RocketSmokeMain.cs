using UnityEngine;

public class RocketSmokeMain : FParticleDefinition
{
	public RocketSmokeMain(string elementName) : base(elementName) 
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		//FParticle self-related setup
		emitAngle = 0;
		emitAngleVar = 15;
		
		//FParticle Physics
		accelY = -100;
		
		//FParticle Color
		
		SetStartColor(1, 0.8f, 0.6f, 0.7f);
		SetEndColor(0.1f, 0.1f, 0.75f, 0);
		
		//FParticle Size Friendly
		startScale = 0.25f * scale;
		startScaleVar = 0.05f * scale;
		
		endScale = 0.65f * scale;
		endScaleVar = 0.2f * scale; 
		
		startRotationVar = 80;
		endRotationVar = 80;
		
		//FParticle Time friendly
		lifetime = 0.4f;
		lifeVar = 0.10f;
		
			//speed and directions...
		speedVar = 10;
		xVar = 2;
		yVar = 2;
	}
}
