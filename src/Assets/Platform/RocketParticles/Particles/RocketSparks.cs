using UnityEngine;

public class RocketSparks : FParticleDefinition
{
	public RocketSparks(string elementName) : base(elementName) 
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		//particles emit from behind the rocket
		emitAngle = 90;
		emitAngleVar = 40;
		
		accelY = -400;
		
		//wow, no rotation.
		SetStartColor(1,1,1,1);
		SetEndColor(1, 0.3f, 0.3f, 1); 
		
		startScale = 0.5f * scale;
		endScale = 0.2f * scale;
		endScaleVar = 0.1f * scale;
		
		//slow moving
		speed = 50;
		xVar = 6;
		yVar = 4;
	}
}
