using UnityEngine;

/** The lines at the bottom of the screen that mark your current power-meter 'goal' levels and which pulse with each upbeat of Game Music */
public class BaseLine : FContainer
{
	public static BaseLine sharedBaseLine;
	
	private float brightenFactor;
	private int brighten = 0; //status 0 -running, 1 - dim, 2 - brighten
	
	private float opacVariance = 1.8f; //how bright should the line get? baseOpac * opacVariance = upperOpac
	private float baseOpac = 1f / 1.8f;
	private float currentOpac = 0f;
	private float lowerOpacityLevel = 0f;
	private float upperOpacityLevel = 0f;
	
	private float particleOpacLowest = 0.25f;
	public float particleOpacity {get;private set;}
	
	private float lineBrightOpacLowest = 0.1f;
	private float lineGlowOpacLowest = 0.5f; //percentage of white for whiter color and the base linev
	
	private FSprite dummyGoalTrail;
	private FSprite reachedGoalBright;
	private FSprite reachedGoalGlow;
	private FSprite baseLineBright;
	private FSprite baseLineGlow;
	
	private BaseLineEffectSprite lEffect1;
	private BaseLineEffectSprite lEffect2;
	private BaseLineEffectSprite rEffect1;
	private BaseLineEffectSprite rEffect2;
	
	private bool updateDummyTrail;
	private bool updateBaseLine;
	
	private GoTweenConfig fadeLineBright;
	private GoTweenConfig fadeLineGlow;
	private GoTweenConfig fadeOut;
	
	public BaseLine()
	{
		sharedBaseLine = this;
		particleOpacity = particleOpacLowest;
		
		//create sprites
		dummyGoalTrail = new FSprite("stripeTrailb");
		dummyGoalTrail.anchorY = 0;
		dummyGoalTrail.scaleX = 2f;
		dummyGoalTrail.color = GamePlay.boltBlue;
		dummyGoalTrail.scaleY = 0;
		dummyGoalTrail.isVisible = false;
		
		reachedGoalBright = new FSprite("barBrightb");
		reachedGoalBright.scaleY = 3;
		reachedGoalBright.scaleX = Futile.screen.width / (reachedGoalBright.textureRect.width * 0.95f);
		reachedGoalBright.isVisible = false;
		
		reachedGoalGlow = new FSprite("barGlowb");
		reachedGoalGlow.scaleY = 9;
		reachedGoalGlow.scaleX = reachedGoalBright.scaleX;
		reachedGoalGlow.color = GamePlay.boltBlue;
		reachedGoalGlow.isVisible = false;
		
		lEffect1 = new BaseLineEffectSprite("baseLineBeamb",1);
		lEffect2 = new BaseLineEffectSprite("baseLineBeamb",1);
		rEffect1 = new BaseLineEffectSprite("baseLineBeamb",-1);
		rEffect2 = new BaseLineEffectSprite("baseLineBeamb",-1);
		
		baseLineBright = new FSprite("fullLineBrightb");
		baseLineBright.scaleX = 2;
		baseLineBright.scaleY = 2;
		baseLineBright.x = -12;
		baseLineBright.alpha = lineBrightOpacLowest;
		
		baseLineGlow = new FSprite("fullLineGlowb");
		baseLineGlow.scaleX = 2;
		baseLineGlow.scaleY = 2;
		baseLineGlow.x = -12;
		baseLineGlow.alpha = lineGlowOpacLowest;
		baseLineGlow.color = GamePlay.boltRed;
		
		//position dummyline
		dummyGoalTrail.y = baseLineBright.textureRect.height * -0.4f;
		
		//shaders
		dummyGoalTrail.shader = FShader.Additive;
		baseLineGlow.shader = FShader.Additive;
		baseLineBright.shader = FShader.Additive;
		lEffect1.shader = FShader.Additive;
		lEffect2.shader = FShader.Additive;
		rEffect1.shader = FShader.Additive;
		rEffect2.shader = FShader.Additive;
		reachedGoalGlow.shader = FShader.Additive;
		reachedGoalBright.shader = FShader.Additive;
		
		//a dummy trail to indicate where the users potential goal is
		AddChild(dummyGoalTrail);
		//The glow effect that pulses!
		AddChild(baseLineGlow);
		//The straight bar that pulses
		AddChild(baseLineBright);
		
		AddChild(lEffect1);
		AddChild(lEffect2);
		AddChild(rEffect1);
		AddChild(rEffect2);
		
		//the inital flash created when the goal is reached
		AddChild(reachedGoalGlow);
		AddChild(reachedGoalBright);
		
		//tweenconfigs...
		fadeLineBright = new GoTweenConfig()
			.fAlpha(lineBrightOpacLowest);
		fadeLineGlow = new GoTweenConfig()
			.fAlpha(lineGlowOpacLowest);
		fadeOut = new GoTweenConfig()
			.fAlpha(0);
			
		//setup the pulsation effect of the line at the bottom of the screen
		ListenForUpdate(BaseLineUpdate);
	}
	
	//The linear percentage of opacity for the beat. Used to modulate the effect sprites but not the dummy line.
	public void UpdateOpacity(float opacMultiplier)
	{
		//note opacVariance makes brighter blink levels brighter, but the lower level isnt affected by brightness
		lowerOpacityLevel = baseOpac * opacMultiplier;
		
		particleOpacity = particleOpacLowest + ((1 - particleOpacLowest) * opacMultiplier);
	}
	
	public void ShowDummyTrail(float targetOpac, float targetYScale)
	{
		dummyGoalTrail.scaleY = targetYScale;
		dummyGoalTrail.alpha = targetOpac;
		dummyGoalTrail.isVisible = true;
		
		updateDummyTrail = true;
	}
	
	private void RevertDummyTrail()
	{
		dummyGoalTrail.alpha *= 0.9f;
		if(dummyGoalTrail.alpha < 0.0004f)
		{
			dummyGoalTrail.isVisible = false;
			if(updateDummyTrail == true)
				updateDummyTrail = false;
		}
		
		dummyGoalTrail.scaleY *= 0.9f;
		if(dummyGoalTrail.scaleY < 0.1f)
		{
			dummyGoalTrail.scaleY = 0;
			dummyGoalTrail.isVisible = false;
			
			if(updateDummyTrail == true)
				updateDummyTrail = false;
		}
	}
	
	public void BaseLineBeatAction(int beatType, float singleBeatLength)
	{
		if(beatType % 2 == 0)
		{
			brighten = 2;
		}else
		{
			brighten = 1;
		}
		
		upperOpacityLevel = lowerOpacityLevel * opacVariance;
		brightenFactor = (upperOpacityLevel - lowerOpacityLevel) / singleBeatLength;
	}
	
	public void StartUpdate()
	{
		updateBaseLine = true;
	}
	
	public void BaseLineUpdate()
	{
		if(updateDummyTrail)
		{
			RevertDummyTrail();
		}
		
		lEffect1.UpdateEffectSprite();
		lEffect2.UpdateEffectSprite();
		rEffect1.UpdateEffectSprite();
		rEffect2.UpdateEffectSprite();
		
		if(!updateBaseLine)
			return;
		
		float t = Time.deltaTime;
		switch(brighten)
		{
			case 0: //do nothing - line has dimmed
				break;
			case 1: //normal - dimming
				currentOpac -= brightenFactor * t;
				if(currentOpac <= lowerOpacityLevel)
				{
					currentOpac = lowerOpacityLevel;
					brighten = 0;
				}
				break;
			case 2://brighten
				currentOpac += brightenFactor * t;
				if(currentOpac >= upperOpacityLevel)
				{
					currentOpac = upperOpacityLevel;
					brighten = 0;
				}
				break;
			default:
				break;
		}

		//Update the brightness of the sprites...
		baseLineBright.alpha = lineBrightOpacLowest + (currentOpac * 0.75f);
		baseLineGlow.alpha = lineGlowOpacLowest + (lineGlowOpacLowest * currentOpac);
	}
	
	//Do this when the game fails
	public void DeactivateBaseLine()
	{
		updateBaseLine = false;
		particleOpacity = particleOpacLowest;
		
		Go.to (baseLineBright, 0.5f, fadeLineBright);
		Go.to (baseLineGlow, 0.5f, fadeLineGlow);
	}
	
	//change the color - done with an ending success or fail. 
	public void ChangeColor(Color newColor)
	{
		GoTweenConfig colorFadeConfig = new GoTweenConfig().fSpriteColor(newColor);
		float fadeTime = 0.5f;
		Go.to(baseLineGlow, fadeTime, colorFadeConfig);
		Go.to(lEffect1, fadeTime, colorFadeConfig);
		Go.to(lEffect2, fadeTime, colorFadeConfig);
		Go.to(rEffect1, fadeTime, colorFadeConfig);
		Go.to(rEffect2, fadeTime, colorFadeConfig);
	}
	
	private void ResetOpacity()
	{
		baseLineBright.alpha = lineBrightOpacLowest;
		baseLineGlow.alpha = lineGlowOpacLowest;
		particleOpacity = particleOpacLowest;
		currentOpac = 0f;brightenFactor = 0f;lowerOpacityLevel = 0f;upperOpacityLevel = 0f;
		
		dummyGoalTrail.isVisible = false;
	}
	
	//flash the line a bit when we get a goal color... 
	public void ReachedGoal()
	{
		brighten = 0;
		ResetOpacity();
		
		BrightenEffect();
	}
	
	//Same as reached goal but with more brightness as we've reached the top!
	public void ReachedHiScore()
	{
		reachedGoalBright.scaleY = 8;
		reachedGoalGlow.scaleY = 12;
		
		BrightenEffect();
		
		GoTweenConfig tweenHiScoreBright = new GoTweenConfig()
			.fScaleY(2);
		Go.to(reachedGoalBright, 0.2f, tweenHiScoreBright);
		Go.to(reachedGoalGlow, 0.2f, tweenHiScoreBright);
	}
	
	private void BrightenEffect()
	{
		Go.killAllTweensWithTarget(reachedGoalGlow);
		Go.killAllTweensWithTarget(reachedGoalBright);
		
		reachedGoalBright.alpha = 1f; //brightsprite that fades away
		reachedGoalBright.isVisible = true;
		Go.to(reachedGoalBright, 0.2f, fadeOut.onComplete( o => 
		{
			reachedGoalBright.isVisible = false;
		}));
		
		reachedGoalGlow.color = baseLineGlow.color;
		reachedGoalGlow.alpha = 1f;
		reachedGoalGlow.isVisible = true;
		Go.to(reachedGoalGlow, 0.2f, fadeOut.onComplete(o => 
		{
				reachedGoalGlow.isVisible = false;
		}));
	}
	
	public void ResetBaseLineWithColor(Color newColor)
	{
			/*
				Kill all tweens! 
				destroy the created tweens!
			*/
		updateBaseLine = false;
		Go.killAllTweensWithTarget(reachedGoalBright);
		Go.killAllTweensWithTarget(reachedGoalGlow);
		Go.killAllTweensWithTarget(baseLineGlow);
		Go.killAllTweensWithTarget(baseLineBright);
		
		reachedGoalBright.isVisible = false;
		reachedGoalGlow.isVisible = false;
		updateDummyTrail = false;
		
		ResetOpacity();
		brighten = 0;
		
		baseLineGlow.color = newColor;
		
		lEffect1.ResetEffectSpriteWithColor(newColor);
		lEffect2.ResetEffectSpriteWithColor(newColor);
		rEffect1.ResetEffectSpriteWithColor(newColor);
		rEffect2.ResetEffectSpriteWithColor(newColor);
	}
}
