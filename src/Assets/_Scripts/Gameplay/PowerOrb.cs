/*
 * Shows a pulsing glow orb from a tinted glow sprite and a bright core scaled together.
 * OrbBeatAnim sets pulse size and direction for each beat. UpdateOrb, registered by StartUpdate,
 * steps the scale toward 1 + beatMaxScale or back to 1. ChangeColor tints the glow at once or
 * through a Go tween. DeactivateOrb unregisters the update and tweens the container down to scale
 * 0.2.
 */
using UnityEngine;

public class PowerOrb : FContainer 
{
	#region members
	private FSprite powerOrbGlow;
	private FSprite powerOrbBright;
	private float beatMaxScale;
	private bool scaleUp;
	private GoTweenConfig deactivateScaleDown;
	#endregion constructors
	//    ================================================
	
	public PowerOrb ()
	{
		powerOrbGlow = new FSprite("greyGlow");
		powerOrbGlow.color = GamePlay.boltRed;
		powerOrbGlow.shader = FShader.Additive;
		AddChild(powerOrbGlow);

		
		powerOrbBright = new FSprite("brightGlow");
		powerOrbBright.shader = FShader.Additive;
		AddChild(powerOrbBright);
		
		this.deactivateScaleDown = new GoTweenConfig()
			.fScale(0.2f, false);
	}
	
	public void UpdateOrb()
	{
		if(scaleUp)
		{
			if(powerOrbBright.scale >= 1 + beatMaxScale)
			{}
			else
			{
				// Steps 4% of the pulse size per frame, so a peak takes about 25 frames; an
				// intensity of 9 gives 0.5 and a peak near 1.5.
				powerOrbBright.scale += beatMaxScale * 0.04f;
				powerOrbGlow.scale = powerOrbBright.scale;
			}
		}
		else if(powerOrbBright.scale <= 1)
		{}
		else
		{
			powerOrbBright.scale -= beatMaxScale * 0.04f;
			powerOrbGlow.scale = powerOrbBright.scale;
		}
	}
	
	public void StartUpdate()
	{
		ListenForUpdate(UpdateOrb);
	}
	
	public void ChangeColor(Color newCol, float aSpeed)
	{
		if(aSpeed > 0)
		{
			Go.to(powerOrbGlow, aSpeed, new GoTweenConfig().fSpriteColor(newCol, false));
		}
		else
			powerOrbGlow.color = newCol;
	}
	
	public void OrbBeatAnim(int beatType, int intensity)
	{
		beatMaxScale = intensity * 0.05555555f;
		
		if(beatType % 2 == 0)
		{
			scaleUp = false;
		}
		else
		{
			scaleUp = true;
		}
	}
	
	public void ResetPowerOrbWithColor(Color newCol)
	{
		Go.killAllTweensWithTarget(powerOrbGlow);
		Go.killAllTweensWithTarget(this);
		
		powerOrbBright.scale = 1.0f;
		powerOrbGlow.scale = 1.0f;
		beatMaxScale = 0.0f;
		scaleUp = false;
		powerOrbGlow.color = newCol;
		
	}
	
	public void DeactivateOrb()
	{
		RemoveListenForUpdate();
		
		Go.killAllTweensWithTarget(this);
		
		Go.to(this, 0.2F, this.deactivateScaleDown);
		
	}
}
