/*
 * Configures particles for the caller's element; every size below is multiplied by hdScale, read
 * once from GamePlay.sharedGamePlay, so that must exist before construction.
 */
using UnityEngine;

public class ExpLinesA : FParticleDefinition
{
	public ExpLinesA(string elementName) : base(elementName) 
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		SetStartColor(1, 0.8f, 0.5f, 1);
		SetEndColor(0.5f,0.1f,0.1f,0.5f);
		
		//FParticle Size Friendly
		startScale = 0.8f * scale;
		// At hdScale 2, startScale is 1.6 and startScaleVar is 0.2.
		startScaleVar = 0.1f * scale;
		
		endScale = 0.2f * scale;
		endScaleVar = 0.05f * scale;
		
		//FParticle Time friendly
		lifetime = 0.3f;
		lifeVar = 0.1f;
		
		speed = 320;
		speedVar = 20;
		
		dampeningPercent = 8;
		
		orientToStartAngle = true; //important: face out
	}
}
