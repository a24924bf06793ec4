/*
 * Draws a horizontal line from two additive sprites, a glow and a bright core, whose opacity ramps
 * between a low and a high level on each beat; the goalLine type also gets a trail sprite. The
 * constructor sets colors and opacity bounds for each type. UpdateOpacity scales the pulse range
 * by a proximity factor, and GoalBeatAction starts a ramp lasting most of one beat.
 * GoalLineUpdate, registered by StartUpdate as a late-update listener, advances the ramp and
 * writes the alphas. Only goalLine creates goalTrail, so the trail methods and revertTrail apply
 * to that type alone.
 */
using UnityEngine;

public class GoalLine : FContainer
{
	public enum LineTypes
	{
		goalLine = 1,
		hiScoreLine, 
		friendScoreLine
	}; 
	
	#region members
	private LineTypes lineType;
	private float trailOrigOpac;
	private float trailAdditionalOpac;
	private float pulseHighestOpac;
	private float pulseOpacVariance;
	private float pulseLowestOpac;
	private float lineBrightMinOpac;
	private float lineGlowMinOpac;
	private float lineBrightOpacFactor;
	private float lineGlowOpacFactor;
	private float currentLowestOpac;
	private float currentHighestOpac;
	private float currentOverallOpac;
	private float perSecondOpacChange;
	private int brighten;
	private FSprite goalGlow;
	private FSprite goalBright;
	private FSprite goalTrail;
	private bool isHiScoreLine;
	public bool revertTrail;
	private bool goalLineActive;
	private bool slowerDev;
	#endregion constructors
	//    ================================================
	
	public GoalLine(LineTypes lineType)
	{
		slowerDev = GamePlay.sharedGamePlay.olderDevice;
		
		isHiScoreLine = true;
		
		if(lineType == LineTypes.goalLine)
		{
			isHiScoreLine = false;
			//1-.295
			this.trailOrigOpac = 0.705f;
			this.trailAdditionalOpac = 0.0f;
			
			this.goalTrail = new FSprite("stripeTrailb");
			this.goalTrail.anchorY = 0;
			this.goalTrail.color = GamePlay.boltBlue;
			this.goalTrail.alpha = 0.0f;
			this.goalTrail.scaleY = 0.0f;
			this.goalTrail.scaleX = 2.0f;
			this.goalTrail.shader = FShader.Additive;
			this.AddChild(goalTrail);
		}
		
		this.pulseHighestOpac = 0.98f;
		this.pulseOpacVariance = 1.25F;
		// 0.98 / 1.25 = 0.784, so before proximity scaling the pulse runs between 0.784 and 0.98.
		this.pulseLowestOpac = pulseHighestOpac / pulseOpacVariance;
		
		this.goalGlow = new FSprite("fullLineGlowb");
		this.goalGlow.scaleX = 2.0f;
		this.goalBright = new FSprite("fullLineBrightb");
		this.goalBright.scaleX = 2.0f;
		this.goalBright.scaleY = 2.0f;
		
		if(isHiScoreLine){
			goalGlow.color = new Color(0.196f, 0.412f, 0.588f); //50,105,150
			
			this.lineBrightMinOpac = 0f;
			this.lineGlowMinOpac = 0.549f;//140f/255f;
			
			this.goalGlow.x = -12f;
			this.goalBright.x = -12f;
		}
		else{
			goalGlow.color = GamePlay.boltPurple;
			
			this.lineBrightMinOpac = 0f;
			this.lineGlowMinOpac = 0.549f;//140f/255f;
		}
		this.lineBrightOpacFactor = 1.0f;
		// Chosen so the glow reaches pulseHighestOpac at the top of the pulse: 0.549 + 0.98 × (1 −
		// 0.549/0.98) = 0.98.
		this.lineGlowOpacFactor = 1f - (lineGlowMinOpac / pulseHighestOpac);
		
		this.goalGlow.scaleY = 2.0f;
		
		goalGlow.shader = FShader.Additive;
		goalBright.shader = FShader.Additive;
		AddChild(goalGlow);
		AddChild(goalBright);
		this.brighten = 0;
	}
	
	public void InitHiScoreLineOpac(float proximityFactor)
	{
		UpdateOpacity(proximityFactor);
		// An even beat with a 0.001 s length starts at the high level and falls at (high −
		// low)/0.0009 per second, so the first active update lands the line on its low level.
		GoalBeatAction(2, 0.001f);
	}
	
	public void UpdateOpacity(float proximityFactor)
	{
		currentLowestOpac = pulseLowestOpac * proximityFactor;
		currentHighestOpac = currentLowestOpac * pulseOpacVariance;
		if(!isHiScoreLine){
			goalTrail.alpha = trailOrigOpac * proximityFactor + trailAdditionalOpac;
		}
	}
	
	public void SetTrailLength(float movementDelta)
	{
		goalTrail.scaleY = movementDelta/goalTrail.textureRect.height;
		// Longer trails are brighter: a movementDelta of 200 over a 50-pixel texture gives scaleY
		// 4 and adds about 0.063, applied at the next UpdateOpacity.
		trailAdditionalOpac = goalTrail.scaleY * 0.01568f;
		
		if(slowerDev){
			goalTrail.scaleY *= 0.5f;
		}
	}
	
	public void SetTrailColor(Color newColor)
	{
		goalTrail.color = newColor;
	}
	
	public void StartUpdate()
	{
		goalLineActive = true;
		ListenForLateUpdate(GoalLineUpdate);
	}
	
	public void StopUpdate()
	{
		RemoveListenForLateUpdate();
	}
	
	public void GoalLineUpdate()
	{
		float fDelta = Time.deltaTime;
	
		if(revertTrail)
		{
			// Shrinks by 15% per late update, so the speed depends on frame rate; from scaleY 2 it
			// takes 19 frames to fall below 0.1 and snap to zero, even on an inactive line.
			goalTrail.scaleY = goalTrail.scaleY * 0.85f;
			if(goalTrail.scaleY < 0.1f)
			{
				goalTrail.scaleY = 0.000f;
				revertTrail = false;
			}
		}
		
		if(!goalLineActive)
			return;
		
		switch(brighten)
		{
		case 0:
			break;
		case 1:
			currentOverallOpac -= perSecondOpacChange * fDelta;
			if(currentOverallOpac <= currentLowestOpac)
			{
				currentOverallOpac = currentLowestOpac;
				brighten = 0;
			}
			break;
		case 2:
			currentOverallOpac += perSecondOpacChange * fDelta;
			if(currentOverallOpac >= currentHighestOpac)
			{
				currentOverallOpac = currentHighestOpac;
				brighten = 0;
			}
			break;
		default:
			break;
		}
		
		
		goalBright.alpha = lineBrightMinOpac + currentOverallOpac * lineBrightOpacFactor;
		goalGlow.alpha = lineGlowMinOpac + currentOverallOpac * lineGlowOpacFactor; 
		
	}
	
	public void GoalBeatAction(int beatType, float singleBeatLength)
	{
		if(beatType % 2 == 0)
		{
			brighten = 1;
			currentOverallOpac = currentHighestOpac;
		}
		else
		{
			brighten = 2;
			currentOverallOpac = currentLowestOpac;
		}
		
		// The ramp finishes in 90% of the beat: a range of 0.196 and a 0.5 s beat give 0.196/0.45
		// ≈ 0.436 per second.
		perSecondOpacChange = (currentHighestOpac - currentLowestOpac) / (singleBeatLength * 0.9f);
	}
	
	public float FetchGoalTrailCurrentAlpha()
	{	
		return this.goalTrail.alpha;
	}
	
	public float FetchGoalTrailCurrentScaleY()
	{	
		return this.goalTrail.scaleY;
	}
	
	public void ResetOpacity()
	{
		this.currentLowestOpac = 0.0f;
		this.currentHighestOpac = 0.0f;
		this.currentOverallOpac = 0.0f;
		this.perSecondOpacChange = 0.0f;
		if(!isHiScoreLine)
		{
			this.goalTrail.opacity = 0.0f;
		}
	}
	
	public void DeactivateGoalLine()
	{
		goalLineActive = false;
		ResetOpacity();
		// goalLineActive is now false, so GoalLineUpdate no longer overwrites these fixed dim
		// alphas.
		this.goalBright.alpha = 0.2f;
		this.goalGlow.alpha = 0.5f;
	}
}
