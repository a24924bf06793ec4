/*
 * Animates one lightning strike from the container's origin to a target point. The strike is built
 * from a bolt core, a blur and a source flash; with impactExplosion it also gets a flash, a lens
 * flare and a particle burst at the target. ShootBolt picks and stretches a bolt texture to fit
 * the distance and aims it. It then resets three state machines and registers UpdateBoltLoop for
 * each frame. That loop advances the source flash, the time-driven bolt flicker and either the
 * impact sequence or a plain fade. When the fade ends it hides the container and unregisters
 * itself; ResetLightningBolt stops it early.
 */
#region usings
using UnityEngine;
#endregion usings

public class LightningBolt : FContainer 
{
	#region members
	private bool destImpact;
	private FSprite zapBolt;
	private FSprite zapBlur;
	private FSprite sourceLight;
	private FSprite sourceGlow;
	private FSprite destLight;
	private FSprite destGlow;
	private FSprite lensFlare;
	private FParticleSystem sharedAdditivePSystem;
	private FParticleDefinition destSparks;
	private FParticleDefinition destSmoke;
	private Color lightColor = Color.white;
	private Color afterImageCol = Color.white;
	private bool slowerDev;
	private float afterImageFadeFactor;
	private float xTarget;
	private float yTarget;
	private float boltBrightness;
	private int sourceState;
	private int zapState;
	private int destState;
	private float deltaTotal;
	private float zapBlurOpacity;
	private float destLightOpacity;
	private Vector2 targetVector;
	private int totalSparks;
	private int totalPuffs;
	#endregion must-haves
	//    ================================================
	
	public LightningBolt (bool impactExplosion)
	{
		this.destImpact = impactExplosion;
		
		this.zapBolt = new FSprite("zapBolt51");
		this.zapBlur = new FSprite ("zapBlur51");
		this.sourceLight = new FSprite ("brightGlow");
		this.sourceGlow = new FSprite ("greyGlow");
		
		this.zapBolt.anchorY = 0;
		
		this.zapBolt.isVisible = false;
		this.zapBlur.isVisible = false;
		this.sourceGlow.isVisible = false;
		this.sourceLight.isVisible = false;
		
		this.zapBlur.shader = FShader.Additive;
		this.zapBolt.shader = FShader.Additive;
		this.sourceGlow.shader = FShader.Additive;
		this.sourceLight.shader = FShader.Additive;
		
		AddChild (this.zapBlur);
		AddChild (this.sourceGlow);
		AddChild (this.zapBolt);
		AddChild (this.sourceLight);
		
		// Alpha lost per second in the final fade; from a blur of 0.8 at full brightness this
		// takes about 2.9 s, or about 0.27 s with the older-device value of 3.0.
		this.afterImageFadeFactor = 0.2745f;
		
		this.slowerDev = GamePlay.sharedGamePlay.olderDevice;
		
		if(this.destImpact)
		{
			this.destLight = new FSprite("brightGlow");
			this.destGlow = new FSprite("greyGlow");
			this.lensFlare = new FSprite("brightGlowSmall");
			
			this.destLight.isVisible = false;
			this.destGlow.isVisible = false;
			this.lensFlare.isVisible = false;
			
			this.lensFlare.color = new Color(0.196f, 0.627f, 0.863f);
			this.lensFlare.scaleX = 120;
			this.lensFlare.scaleY = 1.5f;
		
			this.destGlow.shader = FShader.Additive;
			this.destLight.shader = FShader.Additive;
			this.lensFlare.shader = FShader.Additive;
			
			this.AddChild (this.destGlow);
			this.AddChild (this.destLight);
			this.AddChild (this.lensFlare);
			
			destSparks = new ReddishSparks("redSpark");
			destSmoke = new ZapPuff();
			
			sharedAdditivePSystem = GamePlay.sharedGamePlay.AccessAdditiveParticleBatch();
			
			// One loop emits the sparks and adds one puff on each of its first totalPuffs passes,
			// so the puff count cannot exceed the spark count.
			if(slowerDev)
			{
				totalSparks = 20;
				totalPuffs = 3;
			}
			else
			{
				totalSparks = 50;
				totalPuffs = 8;
			}
		}
		
		targetVector = new Vector2(0,0);
		
		if(slowerDev)
		{
			this.afterImageFadeFactor = 3.0f;
		}
	}
	
	/// <summary>
	/// Set true when the bolt first shows, about 0.083 s after ShootBolt; this class never sets it
	/// back to false.
	/// </summary>
	public bool finishedZapping{
		get;
		set;
	}
	
	public void ShootBolt(float xPoint, float yPoint, Color boltColor, float coreBrightness)
	{
		this.xTarget  = xPoint;
		this.yTarget  = yPoint;
		this.isVisible = true;
		this.boltBrightness = coreBrightness;
		
		this.zapBolt.isVisible = false;
		this.zapBlur.isVisible = false;
		
		this.targetVector.x = xTarget - this.x;
		this.targetVector.y = yTarget - this.y;
		
		// Converts Atan2 radians to degrees, negated and offset by 90, so a target straight above
		// gives 0 and one straight to the right gives 90.
		float shootAngle = Mathf.Atan2(targetVector.y,targetVector.x) * -57.2957795f + 90f;
		
		float distance = this.targetVector.magnitude;
		
		// Picks one of five texture lengths: a distance of 100 gives 140/90 truncated to 1, plus
		// 1, so 2, and any distance from 320 up reaches 5.
		int heightBand = (int)((distance + 40)/90) + 1;
		
		if(heightBand > 5)
			heightBand = 5;
		else if(heightBand < 1)
			heightBand = 1;
		
		int version = RXRandom.Int(3) + 1;
		
		// Element names join band and variant digits, e.g. band 2 and variant 3 give "zapBolt23";
		// the blur uses the same pair.
		this.zapBolt.element = Futile.atlasManager.GetElementWithName("zapBolt" + heightBand + version);
		
		this.zapBlur.element = Futile.atlasManager.GetElementWithName("zapBlur" + heightBand + version);
		
		if(RXRandom.Int(2) == 1)
		{
			this.zapBolt.flipX = true;
			this.zapBlur.flipX = true;
		}
		else
		{
			this.zapBolt.flipX = false;
			this.zapBlur.flipX = false;
		}

		// Stretches the texture to the distance, e.g. a 100-pixel texture and a distance of 352
		// give 352/176 = 2, then scaleY 4.
		float desiredScaleFactor = distance/(zapBolt.textureRect.height * 2.0f  - 24.0f);
		
		this.zapBolt.scaleY = desiredScaleFactor * 2;
		this.zapBlur.scaleY = desiredScaleFactor * 2;
		
		this.zapBolt.scaleX = 2.0f;
		this.zapBlur.scaleX = 2.0f;
		
		// Blur anchor as a fraction of the blur height, e.g. heights 120 and 100 give 1/6.
		float zapBlurAnchor = (this.zapBlur.textureRect.height - this.zapBolt.textureRect.height)/this.zapBlur.textureRect.height;
		
		this.zapBlur.anchorY = zapBlurAnchor;
		
		this.zapBolt.rotation = shootAngle;
		this.zapBlur.rotation = shootAngle;
		
		this.sourceState = 0;
		this.zapState = 0;
		this.destState = 0;
		
		this.lightColor.r = boltColor.r;
		this.lightColor.g = boltColor.g;
		this.lightColor.b = boltColor.b;
		// After-images use 15% of the complementary color, e.g. (1, 0.5, 0) gives (0, 0.075,
		// 0.15); alpha stays at 1 from Color.white since only RGB is copied.
		this.afterImageCol.r = (1f - boltColor.r) * 0.15f;
		this.afterImageCol.g = (1f - boltColor.g) * 0.15f;
		this.afterImageCol.b = (1f - boltColor.b) * 0.15f;
		
		this.zapBlur.color = lightColor;
		this.sourceGlow.color = lightColor;
		
		this.zapBolt.color = Color.white;
		this.sourceLight.color = Color.white;
		
		sourceGlow.scale = 0;
		sourceLight.scale = 0;
		
		zapBolt.alpha = boltBrightness;
		sourceLight.alpha = boltBrightness;
		zapBlur.alpha = 1.0f;
		zapBlurOpacity = zapBlur.alpha;
		
		this.sourceLight.isVisible = true;
		this.sourceGlow.isVisible = true;
		
		this.deltaTotal = 0.0f;
		
		if(this.destImpact)
		{
			destGlow.color = lightColor;
			destLight.color = Color.white;
			
			destGlow.scale = 0;
			destLight.scale = 0;
			
			destLight.alpha = boltBrightness;
		}
		
		ListenForUpdate(UpdateBoltLoop);
		
		// Runs one step right away so the first frame already shows the growing source flash.
		UpdateBoltLoop();
	}
	
	private void UpdateBoltLoop()
	{
		float fDelta = Time.deltaTime;
		
		deltaTotal += fDelta;
		// The source flash grows at 67.5/s to 4.5 in about 0.067 s and shrinks at 11.25/s over 0.4
		// s. It then stays full size as a 47%-brightness after-image until the final fade.
		switch(this.sourceState)
		{
		case 0:
			sourceLight.scale += (67.5f)* fDelta;
			if (sourceLight.scale >= 4.5f)
			{
				sourceLight.scale = 4.5f;
				sourceState = 1;
			}
			sourceGlow.scale = sourceLight.scale;
			break;
		case 1:
			sourceLight.scale -= (11.25f)* fDelta;
			sourceGlow.scale = sourceLight.scale;
			if (sourceLight.scale <= 0)
			{
				sourceLight.scale = 4.5f;
				sourceGlow.scale = 0;
				
				sourceGlow.isVisible = false;	
				sourceLight.alpha = boltBrightness * 0.47f;
				sourceLight.color = afterImageCol;
				sourceState = 2;
			}
			break;
		default:
			break;
			
		}
		
		// Bolt timeline on total elapsed time: shown at 0.083 s, switched to after-image colors at
		// 0.167 s, bright again at 0.217 s, core hidden and blur dimmed at 0.317 s. Each frame
		// advances at most one state.
		switch(this.zapState)
		{
		case 0:
			if (deltaTotal>= 0.08333f)
			{
				this.zapBolt.isVisible = true;
				this.zapBlur.isVisible = true;
				this.zapState = 1;
				this.finishedZapping = true;
			}
			break;
		case 1:
			if(deltaTotal>= 0.16666f)
			{
				zapBlur.color = afterImageCol;
				zapBolt.color = afterImageCol;
				zapBlur.alpha = 0.706f;
				zapBolt.alpha = 0.314f;
				this.zapState = 2;
			}
			break;
		case 2:
			if (deltaTotal>= 0.21666f)
			{
				this.zapBolt.isVisible = true;
				zapBlur.color = lightColor;
				zapBlur.alpha = 1.0f;
				zapBolt.color = Color.white;
				zapBolt.alpha = boltBrightness;
				this.zapState = 3;
			}
			break;
		case 3:
			
			if(deltaTotal >= 0.31666f)
			{
				this.zapBolt.isVisible = false;
				zapBlur.color = afterImageCol;
				zapBlur.alpha = boltBrightness * 0.8f;
				// Starting level of the fade that later ends the whole bolt.
				zapBlurOpacity = zapBlur.alpha;
				this.zapState = 4;
			}
			break;
		default:
			break;
		}
		
		if(destImpact)
		{
			switch(destState)
			{
			case 0:
				if(deltaTotal >= 0.1f)
				{
					// Impact sprites are children of this container and use the local target. The
					// particles go to the shared system, so they need the container's position
					// added.
					float destX = this.targetVector.x;
					float destY = this.targetVector.y;
					
					this.destLight.x = destX;
					this.destLight.y = destY;
					this.destGlow.x = destX;
					this.destGlow.y = destY;
					
					this.lensFlare.x = destX;
					this.lensFlare.y = destY;
					
					this.destSparks.x = destX + this.x;
					this.destSparks.y = destY + this.y;
					
					this.destSmoke.x = destX + this.x;
					this.destSmoke.y = destY + this.y;
					
					this.destLight.isVisible = true;
					this.destGlow.isVisible = true;
					destState = 1;
					
					destLight.scale += (37.5f)* fDelta;
					destGlow.scale = destLight.scale;
					
					lensFlare.alpha = 0f;
					lensFlare.isVisible = true;
					lensFlare.alpha += 2.352941f * fDelta;
					
					for(int i = 0; i < totalSparks; i++)
					{
						sharedAdditivePSystem.AddParticle(destSparks);
						if(i < totalPuffs)
						{
							sharedAdditivePSystem.AddParticle(destSmoke);
						}
					}
				}
				break;
			case 1:
				// The impact flash grows at 37.5/s to 5 in about 0.13 s while the lens flare
				// brightens. It then shrinks at 15/s over about 0.33 s as the flare fades.
				destLight.scale += (37.5f)* fDelta;
				lensFlare.alpha += 2.352941f * fDelta;
				if (destLight.scale >= 5)
				{
					destLight.scale = 5;
					destState = 2;
				}
				destGlow.scale = destLight.scale;
				break;
			case 2:
				destLight.scale -= (15f)* fDelta;
				destGlow.scale = destLight.scale;
				lensFlare.alpha -= 0.9411765f * fDelta;
					
				if (destLight.scale <= 0)
				{
					destLight.scale = 5;
					destGlow.scale = 0;
					lensFlare.alpha = 0;
					
					lensFlare.isVisible = false;
					destGlow.isVisible = false;
					// Older devices skip the after-image and end the bolt here; state 4 matches no
					// case, so nothing more runs.
					if(slowerDev)
					{
						this.sourceLight.isVisible = false;
						this.destLight.isVisible = false;
						this.zapBlur.isVisible = false;
						this.isVisible = false;
						destState = 4;
						RemoveListenForUpdate();
					}
					else
					{
						destLight.alpha = boltBrightness * 0.47f;
						destLight.color = afterImageCol;
						destState = 3;
						destLightOpacity = destLight.alpha;
					}
						
				}
				break;
			case 3:
				
				// The lights clamp at zero on their own, but only the blur reaching zero ends the
				// bolt; it starts at 80% of brightness against 47% for the lights.
				destLightOpacity -= afterImageFadeFactor * fDelta;
				zapBlurOpacity -= afterImageFadeFactor * fDelta;
				
				if(destLightOpacity <= 0.0f)
				{
					destLightOpacity = 0.0f;
				}
				
				destLight.alpha = destLightOpacity;
				sourceLight.alpha = destLightOpacity;
				
				if(zapBlurOpacity <= 0.0f) //need this for early cut
				{
					zapBlurOpacity = 0.0f;
					this.sourceLight.isVisible = false;
					this.destLight.isVisible = false;
					this.zapBlur.isVisible = false;
					this.isVisible = false;
					RemoveListenForUpdate();
				}
				zapBlur.alpha = zapBlurOpacity;
				break;
				
			default:
				break;
			}
		}
		else
		{
			// Without an impact, the blur and source light fade together from 0.467 s until the
			// blur reaches zero.
			if (deltaTotal > 0.46666f)
			{
				zapBlurOpacity -= afterImageFadeFactor * fDelta;
				
				if(zapBlurOpacity <= 0.0f) //need this for early cut
				{
					zapBlurOpacity = 0.0f;
					this.sourceLight.isVisible = false;
					this.zapBlur.isVisible = false;
					this.isVisible = false;
					RemoveListenForUpdate();
				}
				zapBlur.alpha = zapBlurOpacity;
				sourceLight.alpha = zapBlurOpacity;
				
			}
			
		}
		
	}
		
	public void ResetLightningBolt()
	{
		// Stops the loop and hides each part but leaves the state machines as they are; the next
		// ShootBolt reinitialises them.
		RemoveListenForUpdate();
		
		this.zapBlur.isVisible = false;
		this.zapBolt.isVisible = false;
		this.sourceLight.isVisible = false;
		this.sourceGlow.isVisible = false;
		
		if(destImpact)
		{
			this.destLight.isVisible = false;
			this.destGlow.isVisible = false;
			this.lensFlare.isVisible = false;
		}
	}
	
}
