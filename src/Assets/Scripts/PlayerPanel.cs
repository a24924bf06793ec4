/*
 * Shows a banner strip with two stacked labels that play short announcements ("GOAL!", "NEW BEST!"
 * and others), along with a "TAP HERE TO SHOOT" hint. It also forwards touches to the shared
 * GamePlay object. ShowMessageWithID picks the text, colours and particle tint, then starts
 * UpdateLoop. UpdateLoop steps a small state machine: it slides the labels in from the right edge,
 * holds them, then either slides them out left or fades and zooms them out. The tap hint is a
 * separate path driven by Go tweens rather than the update loop, and must be cleared with
 * RemoveTapToShootMsg.
 */
using UnityEngine;

public class PlayerPanel : FContainer, FCapturedTouchableInterface, FSingleTouchableInterface
{
	/// <summary>
	/// Stages of the announcement animation; UpdateLoop advances entering to entered to exiting and
	/// stops listening once the labels are hidden.
	/// </summary>
	private enum messageStatusStates { entering = 1, entered, exiting, exited };
	private PlayerPanel.messageStatusStates messageStatus;
	
	private GamePlay sharedGameplay;
	private float screenHeight;
	private float screenWidth;
	/// <summary>
	/// Alpha the top label returns to when a message is shown or faded in.
	/// </summary>
	private float textTopDefOpac;
	
	private FLabel messageBase;
	private FLabel messageTop;
	private FSprite backdropPanel; 
	
	private float messagePosY;
	/// <summary>
	/// Horizontal speed of the labels in points per unit of smoothedDelta.
	/// </summary>
	private float moveStep;
	private float zoomStep;
	private float fadeStep;
	private FParticleDefinition msgParticles;
	private FParticleSystem mainPSystem;
	/// <summary>
	/// When set, the exit stage fades and zooms the labels in place instead of sliding them
	/// off-screen.
	/// </summary>
	private bool olderDev;
	/// <summary>
	/// Screen-space height for the particles; zero means it has not been measured yet.
	/// </summary>
	private float particleY;
	
	private FSprite tapZone;
	private FSprite tapZoneInner;

	private float totalDelta;
	GoTweenConfig msgTopTween;
	GoTweenConfig msgBaseTween;
	
	private Color backdropDarkerCol;
	
	/// <summary>
	/// Flipped every entering frame so an extra particle is emitted on alternate frames, averaging
	/// 1.5 particles per frame.
	/// </summary>
	private bool extraParticleFlag;
	
	public PlayerPanel(float yPos)
	{
		sharedGameplay = GamePlay.sharedGamePlay;
		screenWidth = Futile.screen.width;
		textTopDefOpac = 0.9f;
		backdropDarkerCol = new Color(0.51f, 0.51f, 0.627f);
		
		// Must be set before scorePanelHeight, which is derived from it. For example, yPos 0 with
		// halfHeight 240 gives 0 - 110 + 240 = 130.
		gapAboveScorePanel = 110f;
		scorePanelHeight = yPos - gapAboveScorePanel + Futile.screen.halfHeight;
		y = yPos;
		
		olderDev = sharedGameplay.olderDevice;
		
		messageBase = new FLabel("HeaderFontBase", "GOAL!");
		messageTop = new FLabel("HeaderFontTop", "GOAL!");
		backdropPanel = new FSprite("launchPanelSprite");
		backdropPanel.width = (screenWidth * 1.35f);
		// With a top anchor, the backdrop hangs downward from 110 points below the panel origin.
		backdropPanel.anchorY = 1f;
		backdropPanel.y = -gapAboveScorePanel;
		AddChild(backdropPanel);
		
		messagePosY = gapAboveScorePanel * -0.45f;
		messageTop.SetPosition(screenWidth, messagePosY);
		// The base label sits 4% of the text height lower than the top label, so it reads as a
		// shadow beneath the additive top layer.
		float baseOffsetY = messageTop.textRect.height * 0.04f;
		messageBase.SetPosition(screenWidth, messageTop.y - baseOffsetY);
		messageBase.scale = 1.25f;
		messageTop.scale = 1.25f;
		messageBase.color = GamePlay.colRedTextBase;
		messageTop.color = GamePlay.colRedTextTop;
		messageTop.shader = FShader.Additive;
		
		messageBase.isVisible = false;
		messageTop.isVisible = false;
		
		AddChild(messageBase);
		AddChild(messageTop);
		
		// Crossing one screen width takes 0.25 units of delta; with a width of 320, moveStep is
		// 1280.
		moveStep = screenWidth / 0.25f;
		zoomStep = 20f;
		fadeStep = 4f;
		msgParticles = new GoalMsgParticles("goalMsgParticle");
		mainPSystem = sharedGameplay.AccessAdditiveParticleBatch();
		
		float innerInnerWidth = 16f;
		Color btnCol = GamePlay.colButtonBlue;
		
		tapZone = new FSprite(Futile.whiteElement);
		tapZone.color = btnCol;
		tapZone.alpha = 0.4f;
		tapZone.width = screenWidth - innerInnerWidth;
		// The tap zone inset is 16 points wide and 20 points tall; with a gap of 110, the height
		// is 90. The inner sprite is then inset another 16 points on each axis.
		tapZone.height = gapAboveScorePanel - innerInnerWidth * 1.25f;
		tapZone.y = gapAboveScorePanel * -0.5f;
		tapZone.sortZ = 4f;
		
		tapZoneInner = new FSprite(Futile.whiteElement);
		tapZoneInner.color = new Color(btnCol.r * 0.65f, btnCol.g * 0.65f, btnCol.b * 0.65f);
		tapZoneInner.alpha = 0.24f;
		tapZoneInner.width = screenWidth - (innerInnerWidth * 2f);
		tapZoneInner.height = tapZone.height - innerInnerWidth;
		tapZoneInner.y = tapZone.y;
		
		// Two ping-pong iterations scale up and then back down, giving a single pulse once a
		// message reaches the centre.
		msgTopTween = new GoTweenConfig().fScale(1.77f).fLabelColor(Color.white).setIterations(2, GoLoopType.PingPong);
        msgBaseTween = new GoTweenConfig().fScale(1.75f).setIterations(2, GoLoopType.PingPong);
		particleY = 0f;
	}
	
	public float gapAboveScorePanel { get; private set; }

	public float scorePanelHeight { get; private set; }
	
	/// <summary>
	/// Dropping any running update first means a new message restarts the animation from the right
	/// edge even if the previous one is mid-flight.
	/// </summary>
	public void ShowMessageWithID(GamePlay.bonusTypes bType)
	{
		RemoveListenForUpdate();
		
		// Scale may have been left at 0.8 or 1 by the tap hint, or enlarged by the zoom exit, so
		// it is restored before sliding in again.
		if(messageBase.scale != 1.25f)
		{
			messageBase.scale = 1.25f;
			messageTop.scale = 1.25f;
		}
		
		messageTop.x = messageBase.x = screenWidth;
		messageTop.alpha = textTopDefOpac;
		messageBase.alpha = 1f;
		
		messageBase.isVisible = true;
		messageTop.isVisible = true;
		
		// Measured once, from the base label's global position at the moment it sits at the right
		// edge, then reused for every later message.
		if(particleY == 0f) particleY = LocalToGlobal(messageBase.GetPosition()).y - 8f;
		
		extraParticleFlag = false;
		
		switch(bType)
		{
			case GamePlay.bonusTypes.standardGoal:
			
				messageBase.text = "GOAL!";
				messageBase.color = GamePlay.colRedTextBase;
				messageTop.color = GamePlay.colRedTextTop;
				
				msgParticles.SetStartColor(1f, 0.5745f, 0.751f);
				msgParticles.SetEndColor(0.0745f, 0.0745f, 1f, 0.65f);
				
			break;
			
			case GamePlay.bonusTypes.x4BonusGoal:
			
				messageBase.text = "GOAL!!";
				messageBase.color = GamePlay.colBlueTextBase;
				messageTop.color = GamePlay.colBlueTextTop;
				
				msgParticles.SetStartColor(0.5745f, 0.5745f, 1f);
				msgParticles.SetEndColor(0.7245f, 0.0745f, 0.901f, 0.65f);
				
			break;
			
			case GamePlay.bonusTypes.doubleGoal:
			
				messageBase.text = "DOUBLE GOAL!!";
				messageBase.color = GamePlay.colGreenTextBase;
				messageTop.color = GamePlay.colGreenTextTop;
				
				msgParticles.SetStartColor(0.5745f, 1f, 0.751f);
				msgParticles.SetEndColor(1f, 0.0745f, 0.251f, 0.65f);
				
			break;
			
			case GamePlay.bonusTypes.doubleGoal2:
			
				messageBase.text = "EXTRA BONUS!!";
				messageBase.color = GamePlay.colGoldTextBase;
				messageTop.color = GamePlay.colGoldTextTop;
				
				msgParticles.SetStartColor(0.7245f, 0.7245f, 0.251f);
				msgParticles.SetEndColor(0.9245f, 0.3245f, 0.251f, 0.65f);
				
			break;
			
			case GamePlay.bonusTypes.newScore:
			
				messageBase.text = "NEW BEST!";
				messageBase.color = GamePlay.colPurpleTextBase;
				messageTop.color = GamePlay.colPurpleTextTop;
				
				msgParticles.SetStartColor(0.8245f, 0.4245f, 1f);
				msgParticles.SetEndColor(0.0745f, 0.7245f, 0.901f, 0.65f);
				
			break;
		}
		
		// Unknown bonus types fall through the switch, so the labels keep whatever text and
		// colours they last had.
		messageTop.text = messageBase.text;
		
		messageStatus = PlayerPanel.messageStatusStates.entering;
		totalDelta = 0f;
		ListenForUpdate(UpdateLoop);
	}
	
	private void UpdateLoop()
	{
		float delta = sharedGameplay.smoothedDelta;
		
		switch(messageStatus)
		{
			case PlayerPanel.messageStatusStates.entering:
		
				// A particle is emitted every entering frame at a random spot within ±45% of the
				// text width and ±16 points vertically, trailing the moving text.
				float newPos = messageBase.x - (moveStep * delta);
				
				msgParticles.x = messageBase.x + 10f + (RXRandom.Float_Minus1_1() * (messageBase.textRect.width * 0.45f));
				msgParticles.y = particleY + (RXRandom.Float_Minus1_1() * 16f);
				mainPSystem.AddParticle(msgParticles);
				
				if(extraParticleFlag)
				{
					msgParticles.x = messageBase.x + 10f + (RXRandom.Float_Minus1_1() * (messageBase.textRect.width * 0.45f));
					msgParticles.y = particleY + (RXRandom.Float_Minus1_1() * 16f);
					mainPSystem.AddParticle(msgParticles);
				}
				extraParticleFlag = !extraParticleFlag;
				
				// Once the labels reach the centre, they are clamped there and a 0.1 delay
				// accumulates before the pulse tweens start and the hold stage begins.
				if(newPos <= 0f)
				{
					newPos = 0f;
					
					totalDelta = totalDelta + delta;
					
					if(totalDelta >= 0.1f)
					{
						messageStatus = PlayerPanel.messageStatusStates.entered;
						totalDelta = 0f;
						
						Go.to(messageTop, 0.12f, msgTopTween);
                        Go.to(messageBase, 0.12f, msgBaseTween);
					}
				}
				
				messageBase.x = newPos;
				messageTop.x = newPos;
				
			break;
			
			case PlayerPanel.messageStatusStates.entered:
			
				// The message holds at the centre until 1.5 units of delta have passed.
				totalDelta = totalDelta + delta;
				
				if(totalDelta >= 1.5f)
				{
					messageStatus = PlayerPanel.messageStatusStates.exiting;
				} 
				
			break;
			
			case PlayerPanel.messageStatusStates.exiting:
			
				if(!olderDev)
				{
					newPos = messageBase.x - (moveStep * delta);
					
					messageBase.x = newPos;
					messageTop.x = newPos;
					
					// The labels are hidden only after they are fully past the left edge, then
					// parked back at the right edge for the next message.
					if(newPos < (-screenWidth))
					{
						messageBase.isVisible = false;
						messageTop.isVisible = false;
						
						messageBase.x = screenWidth;
						messageTop.x = screenWidth;
						
						RemoveListenForUpdate();
					}
				}
				else
				{
					// Alpha drops by 4 per unit of delta, so a full fade from 1 takes 0.25, while
					// scale grows by 20 per unit.
					float newOpacity = messageBase.alpha - (fadeStep * delta);
					
					messageBase.scale += zoomStep * delta;
					messageTop.scale += zoomStep * delta;
					
					if(newOpacity <= 0f)
					{
						newOpacity = 0f;
						
						messageBase.isVisible = false;
						messageTop.isVisible = false;
						
						messageBase.x = screenWidth;
						messageTop.x = screenWidth;
						
						RemoveListenForUpdate();
					}
				
					messageBase.alpha = newOpacity;
					messageTop.alpha = newOpacity;
				}
				
			break;
		}
	}
	
	/// <summary>
	/// The hint fades in over 1.25 and only then starts its endless pulse via AnimateTapToShoot. It
	/// keeps running until RemoveTapToShootMsg kills the tweens.
	/// </summary>
	public void ShowTapToShootMsg()
	{
		float fadeTime = 1.25f;
		
		tapZone.alpha = 0f;
		tapZoneInner.alpha = 0f;
		
		messageBase.scale = 0.8f;
		messageTop.scale = 0.8f;
		messageBase.alpha = 0f;
		messageTop.alpha = 0f;
		
		messageTop.text = "TAP HERE TO SHOOT";
		messageBase.text = messageTop.text;
		messageBase.color = GamePlay.colPurpleTextBase;
		messageTop.color = GamePlay.colPurpleTextTop;
		messageTop.x = 0f;
		messageBase.x = 0f;
		
		AddChild(tapZone);
		AddChild(tapZoneInner);
		
		messageBase.isVisible = true;
		messageTop.isVisible = true;
		
		Go.to(messageTop, fadeTime, new GoTweenConfig().fAlpha(textTopDefOpac));
		// Chaining the looping animation from the base label's completion keeps it from fighting
		// the fade-in tweens on the same targets.
		Go.to(messageBase, fadeTime, new GoTweenConfig().fAlpha(1f).onComplete(c =>
			{
				AnimateTapToShoot();
			}
		));
		
		GoTweenConfig gTC = new GoTweenConfig().fAlpha(0.25f);
					
		Go.to(tapZoneInner, fadeTime, gTC);
		Go.to(tapZone, fadeTime, gTC);
		
		sharedGameplay.hintMsgStatus = 1;
	}
	
	public void RemoveTapToShootMsg()
	{			
		// Looping tweens are killed before the labels are reused, otherwise they would keep
		// changing colour and alpha on later announcements.
		Go.killAllTweensWithTarget(tapZone);
		Go.killAllTweensWithTarget(messageBase);
		Go.killAllTweensWithTarget(messageTop);
			 
		RemoveChild(tapZone);
		RemoveChild(tapZoneInner);
		
		messageBase.isVisible = false;
		messageTop.isVisible = false;
		
		messageBase.scale = 1f;
		messageTop.scale = 1f;
		
		messageBase.x = screenWidth;
		messageTop.x = screenWidth;
	}
	
	private void AnimateTapToShoot()
	{
		Color startCol;
		Color endCol;
		
		startCol = GamePlay.colButtonPurple;
		endCol = new Color(startCol.r * 0.4f, startCol.g * 0.4f, startCol.b * 0.4f);
		
		// A loop count of -1 with ping-pong pulses each property back and forth indefinitely.
		Go.to(tapZone, 1f, new GoTweenConfig().fAlpha(0.1f).setIterations(-1, GoLoopType.PingPong));
		Go.to(messageBase, 1f, new GoTweenConfig().fLabelColor(endCol).setIterations(-1, GoLoopType.PingPong));
		Go.to(messageTop, 1f, new GoTweenConfig().fAlpha(0.25f).setIterations(-1, GoLoopType.PingPong));
	}
	
	/// <summary>
	/// The darker tint on the backdrop shows the player that shooting is currently unavailable.
	/// </summary>
	public void SetShootStatus(bool canShoot)
	{
		if(canShoot)
		{
			backdropPanel.color = Color.white;
		}
		else
		{
			backdropPanel.color = backdropDarkerCol;
		}
	}
	
	/// <summary>
	/// Stops any running announcement and parks the labels hidden at the right edge at their normal
	/// scale.
	/// </summary>
	public void ResetPlayerPanel()
	{
		RemoveListenForUpdate();
		
		messageBase.x = screenWidth;
		messageTop.x = screenWidth;

		messageBase.scale = 1.25f;
		messageTop.scale = 1.25f;
		
		messageBase.isVisible = false;
		messageTop.isVisible = false;
	}
	
	/// <summary>
	/// Only the touch position is passed on to GamePlay; returning true claims the touch for this
	/// panel.
	/// </summary>
	public bool HandleSingleTouchBegan(FTouch touch)
	{
		Vector2 pos = touch.position;

		sharedGameplay.TouchBegan(pos);
		return true;
    }
	
	public void HandleSingleTouchMoved(FTouch touch)
    {
    }

    public void HandleSingleTouchEnded(FTouch touch)
    {
    }

	public void HandleSingleTouchCanceled(FTouch touch)
    {
    }
}
