/*
 * Configures particles for the fixed "goalMsgParticle" element, with sizes as hdScale multiples
 * read from GamePlay.sharedGamePlay during construction.
 */
using UnityEngine;

public class StarBurst : FParticleDefinition
{
	public StarBurst() : base("goalMsgParticle") 
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		this.emitAngle = 40f;
		this.emitAngleVar = 30f;
		
		this.flickerSpeed = 2;
		this.flickerIntensity = 0.25f;
		
		this.accelY = -800f;
		this.speed = 650f;
		this.speedVar = 120f;
		
		SetStartColor(0.7f, 1f, 1f, 1f);
		SetEndColor(0.5f, 0.5f, 1f, 0.75f);

		// At hdScale 2, startScale is 7 and endScale is 2; the 1f factors change nothing.
		this.startScale = 1f * 3.5f * scale;
		this.endScale = 1f * 1f * scale;
		this.lifetime = 0.6f;
		this.lifeVar = 0.2f;
		this.endRotation = -180;
		this.dampeningPercent = 1;
	}
}
