/*
 * Configures particles for the given element that shrink from 5.5 to 3.5 times hdScale while
 * rotating from 0 to -270; hdScale comes from GamePlay.sharedGamePlay at construction.
 */
using UnityEngine;

public class GoalMsgParticles : FParticleDefinition
{
	public GoalMsgParticles(string elementName) : base(elementName) 
	{
		float scale = GamePlay.sharedGamePlay.hdScale;
		
		SetStartColor(1.0f, 0.3245f, 0.501f, 0.85f);
		SetEndColor(0.0745f, 0.0745f, 1f, 0.85f);
		
		this.lifetime = 0.3f;
		this.lifeVar = 0.1f;
		
		this.startRotation = 0;
		this.endRotation = -270;
		

		// The 1f factors change nothing, so at hdScale 1 startScale is 5.5 and startScaleVar is
		// 0.5.
		this.startScale = 1f * 5.5f * scale;
		this.startScaleVar = 1f * 0.5f * scale;
		
		this.endScale = 1f * 3.5f * scale;
		this.endScaleVar = 1f * 0.3f * scale;
		
		this.emitAngle = 0f;
		this.emitAngleVar = 7f;
		this.speed = 1000f;
		this.speedVar = 300f;
	}
}
