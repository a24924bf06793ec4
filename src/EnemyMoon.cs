/*
 * Builds the moon's look from a CostumePreview on each costume change, then searches that tree for
 * its closed-eye sprites, its hat and the cool hair so that sleeping, waking and hits can change
 * them. Each frame UpdateMoon does one of two things: while a red thing is spawning it counts down
 * and holds the moon still, otherwise it moves the moon once StartMoving has been called. Spent
 * red things wait in the graveyard list, and SpawnRedThing reuses the oldest one before it makes a
 * new one. ChangeCostume runs before GoToSleep in AdditionalInit because sleeping uses the look
 * and the eyes.
 */
using System.Collections.Generic;
using UnityEngine;

// The moon: wears its costume, sleeps on the title, bounces in play and sends the red things out of its craters
public class EnemyMoon : EnemyBase
{
	public int hitTally;
	public int winTally;
	public GamePlay.costumeTypes costumeType { get; private set; }
	public Vector2 spawnPoint { get; private set; }

	private static readonly string[] hatNames = { "vHat", "kingCrown", "hildaHat" };

	private CostumePreview look;
	private List<FSprite> eyes;
	private FAtlasElement eyeOpen, eyeClosed;
	private FSprite hat;
	private DummyHat dummyHat;
	private CoolHair coolHair;
	private bool awake, moving;
	private Vector2 titlePos = new Vector2(0f, 50f);

	private List<EnemyRed> graveyard = new List<EnemyRed>();
	private EnemyRed spawningRed;
	private float spawnTimer;
	private int spawnSide = 1;

	public EnemyMoon() : base()
	{
	}

	override protected void AdditionalInit()
	{
		isMoon = true;
		ChangeCostume(GamePlay.costumeTypes.noCostume);
		GoToSleep();
		ListenForUpdate(UpdateMoon);
	}

	// the moon wears the same parts the costume menu shows
	public void ChangeCostume(GamePlay.costumeTypes newCostume)
	{
		costumeType = newCostume;
		if (look != null)
		{
			RemoveChild(look);
		}
		look = new CostumePreview(newCostume);
		AddChild(look);

		eyes = new List<FSprite>();
		hat = null;
		coolHair = null;
		FindParts(look);
		// The costume needs at least one sprite whose name ends in EyeClosed; the open-eye element
		// is found by changing Closed to Open in that sprite's name.
		eyeClosed = eyes[0].element;
		eyeOpen = Futile.atlasManager.GetElementWithName(eyeClosed.name.Replace("Closed", "Open"));
		SetEyes(awake);
	}

	private void FindParts(FContainer parts)
	{
		foreach (FNode node in parts.GetAllChildren())
		{
			FSprite part = node as FSprite;
			if (part == null)
			{
				// Any child that is not a sprite is cast to FContainer, so the preview tree may
				// hold only sprites and containers.
				FindParts((FContainer)node);
			}
			else if (part.element.name.EndsWith("EyeClosed"))
			{
				eyes.Add(part);
			}
			else if (System.Array.IndexOf(hatNames, part.element.name) >= 0)
			{
				hat = part;
			}
			else if (part.element.name == "coolHairSprited")
			{
				// the cool costume's hair in play is the one that gets messed up
				coolHair = new CoolHair();
				coolHair.SetPosition(part.x, part.y);
				// The CoolHair takes the hidden sprite's place in the same parent, at the sprite's
				// position.
				part.isVisible = false;
				parts.AddChild(coolHair);
			}
		}
	}

	private void SetEyes(bool open)
	{
		foreach (FSprite eye in eyes)
		{
			eye.element = open ? eyeOpen : eyeClosed;
		}
	}

	public void WakeUp()
	{
		awake = true;
		ResetEyesWithAnim(true);
	}

	public void GoToSleep()
	{
		awake = false;
		moving = false;
		spawningRed = null;
		Go.killAllTweensWithTarget(look);
		look.scale = 1f;
		SetEyes(false);
		SetPosition(titlePos);
		if (hat != null)
		{
			hat.isVisible = true;
		}
		if (coolHair != null)
		{
			coolHair.ResetHair();
		}
		if (dummyHat != null)
		{
			dummyHat.StopDummyHat();
		}
	}

	public void StartMoving(int level)
	{
		moving = true;
		SpeedUpForLevel(level);
	}

	public void SpeedUpForLevel(int level)
	{
		// Speed grows in a straight line with the level: level 1 gives 2.2 and level 18 gives 5.6.
		totalVelocity = 2f + level * 0.2f;
		CalcVelXY();
	}

	private void UpdateMoon()
	{
		if (spawningRed != null)
		{
			// the moon holds still while the red thing climbs to the crater
			spawnTimer -= GamePlay.sharedGamePlay.smoothedDelta;
			if (spawnTimer <= 0f)
			{
				spawningRed.RevealSubEnemy();
				StopSpawnAnim();
			}
		}
		else if (moving)
		{
			UpdateMovement();
		}
	}

	public override void EnemyHit()
	{
		// GamePlay saves this tally at game over and also checks it against the costume unlock hit
		// thresholds.
		hitTally++;
		SetEyes(false);
		if (hat != null && hat.isVisible)
		{
			KnockHatOff();
		}
		if (coolHair != null)
		{
			coolHair.MessHair();
		}
		GamePlay.sharedGamePlay.MoonHit();
	}

	private void KnockHatOff()
	{
		hat.isVisible = false;
		if (dummyHat != null)
		{
			dummyHat.RemoveFromContainer();
		}
		dummyHat = new DummyHat(hat.element.name);
		dummyHat.anchorX = hat.anchorX;
		dummyHat.anchorY = hat.anchorY;
		dummyHat.scale = hat.scale;
		dummyHat.rotation = hat.rotation;
		dummyHat.SetPosition(GetPosition());
		// The copy goes into the moon's parent container rather than into the moon, so it falls on
		// its own path after the hit.
		container.AddChild(dummyHat);
		dummyHat.StartDummyHat(RXRandom.Float_Minus1_1() * 4f, 8f);
	}

	public void ResetEyesWithAnim(bool animate)
	{
		SetEyes(awake);
		if (animate)
		{
			Go.to(look, 0.1f, new GoTweenConfig().fScale(1.1f).setIterations(2, GoLoopType.PingPong));
		}
	}

	// one red thing from the craters, left and right in turn; a used one from the graveyard first
	public void SpawnRedThing()
	{
		if (spawningRed != null)
		{
			// A red thing that is still climbing is revealed at once, so it is never left half
			// spawned.
			spawningRed.RevealSubEnemy();
		}
		// spawnSide starts at 1 and is negated before use, so the first spawn is on the left. With
		// a radius of 100 it appears at (-55, y + 25), and the next one at (55, y + 25).
		spawnSide = -spawnSide;
		spawnPoint = new Vector2(spawnSide * myRadius * 0.55f, y + myRadius * 0.25f);
		if (graveyard.Count > 0)
		{
			spawningRed = graveyard[0];
			graveyard.RemoveAt(0);
			spawningRed.ResurrectRedGuy();
		}
		else
		{
			spawningRed = new EnemyRed();
		}
		// The timer matches the squash tween: 0.35 s times 4 iterations gives 1.4 s.
		spawnTimer = 1.4f;
		Go.to(look, 0.35f, new GoTweenConfig().fScaleX(1.1f).fScaleY(0.9f).setIterations(4, GoLoopType.PingPong));
	}

	public void StopSpawnAnim()
	{
		spawningRed = null;
		Go.killAllTweensWithTarget(look);
		look.scale = 1f;
	}

	public void AddEnemyToGraveyard(EnemyRed enemy)
	{
		graveyard.Add(enemy);
		// If the red thing that is still spawning dies, the spawn is cancelled so that it is not
		// revealed afterwards.
		if (enemy == spawningRed)
		{
			StopSpawnAnim();
		}
	}
}
