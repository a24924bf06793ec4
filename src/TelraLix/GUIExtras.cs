/*
 * Builds a title ornament: twelve letter sprites fanned around the container's pivot, with a
 * rocket and a smoke trail in a child container drawn behind them. The constructor lays everything
 * out and registers SpinRing for per-frame updates. SpinRing turns the whole container, cycles the
 * rocket's frames and emits trail puffs in bursts. StartSpin registers the same handler.
 */
using UnityEngine;

public class LetterRing : FContainer {
	FSprite rocket;
	int fCounter = 0, rFrame = 1;
	FAtlasManager sharedAM = Futile.atlasManager;
	FParticleDefinition rocketTrail;
	FParticleSystem titleParticles;
	int particleCounter = 0;

	public LetterRing() {
		FSprite letter0 = new FSprite("S1");
		FSprite letter1 = new FSprite("H1");
		FSprite letter2 = new FSprite("O1");
		FSprite letter3 = new FSprite("O2");
		FSprite letter4 = new FSprite("T1");
		FSprite letter5 = new FSprite("T2");
		FSprite letter6 = new FSprite("H2");
		FSprite letter7 = new FSprite("E1");
		FSprite letter8 = new FSprite("M1");
		FSprite letter9 = new FSprite("O3");
		FSprite letter10 = new FSprite("O4");
		FSprite letter11 = new FSprite("N1");

		// Each letter's angle is letter0's 290 degrees plus a multiple of this spacing. For
		// example, letter5 sits at 290 + 22 × 5.53 = 411.66. The fractional multiples leave uneven
		// gaps between letters.
		float rFact = 22f;
		float letterScale = 0.9f;

		letter0.scale = letterScale;
		letter0.rotation = 290f;
		AddChild(letter0);

		letter1.scale = letterScale;
		letter1.rotation = letter0.rotation + rFact * 1;
		AddChild(letter1);

		letter2.scale = letterScale;
		letter2.rotation = letter0.rotation + rFact * 2;
		AddChild(letter2);

		letter3.scale = letterScale;
		letter3.rotation = letter0.rotation + rFact * 3.05f;
		AddChild(letter3);

		letter4.scale = letterScale;
		letter4.rotation = letter0.rotation + rFact * 3.98f;
		AddChild(letter4);

		letter5.scale = letterScale;
		letter5.rotation = letter0.rotation + rFact * 5.53f;
		AddChild(letter5);

		letter6.scale = letterScale;
		letter6.rotation = letter0.rotation + rFact * 6.43f;
		AddChild(letter6);

		letter7.scale = letterScale;
		letter7.rotation = letter0.rotation + rFact * 7.35f;
		AddChild(letter7);

		letter8.scale = letterScale;
		letter8.rotation = letter0.rotation + rFact * 9.25f;
		AddChild(letter8);

		letter9.scale = letterScale;
		letter9.rotation = letter0.rotation + rFact * 10.45f;
		AddChild(letter9);

		letter10.scale = letterScale;
		letter10.rotation = letter0.rotation + rFact * 11.5f;
		AddChild(letter10);

		letter11.scale = letterScale;
		letter11.rotation = letter0.rotation + rFact * 12.6f;
		AddChild(letter11);

		float letterYpos = 110f;
		float offsetX;
		// A negative anchorY moves a sprite's base away from the pivot. Dividing 110 by the
		// texture height turns that distance into an anchor fraction, so a 40-high letter gets
		// anchorY -2.75. The loop casts every child to FSprite, so it must run before rcont is
		// added.
		foreach (FSprite l in this.GetAllChildren()) {
			offsetX = letterYpos / l.textureRect.height;
			l.anchorY = -offsetX;
		}
		// letter5 alone sits 2% farther out than the other letters.
		letter5.anchorY = -((letterYpos / letter5.textureRect.height)*1.02f);
		FContainer rcont = new FContainer();

		rocket = new FSprite("silRocket1");
		rcont.rotation = -114f;
		rocket.scale = 1.5f;
		rocket.rotation = -90f;
		rocket.y = letterYpos + (rocket.textureRect.width * 0.6f);
		float pscale = GamePlay.sharedGamePlay.hdScale;
		rocketTrail = new FParticleDefinition("smokePuff1-3");
		rocketTrail.speed = 82;
		rocketTrail.speedVar = 8;
		rocketTrail.lifetime = 1;
		rocketTrail.startColor = new Color(1, 1, 0.7f, 0.7f);
		rocketTrail.startScale = 0.5f * pscale;
		rocketTrail.endColor = new Color(0.1f, 0.1f, 0.75f, 0);
		rocketTrail.endScale = 1f * pscale;
		rocketTrail.endScaleVar = 0.1f;
		rocketTrail.startRotationVar = 80;
		rocketTrail.endRotationVar = 80;
		rocketTrail.accelY = -100f;
		rocketTrail.accelX = 30f;
		rocketTrail.xVar = 2;
		rocketTrail.emitAngle = 6;
		rocketTrail.emitAngleVar = 6;
		titleParticles = new FParticleSystem(10);

		// With shouldSortByZ on, a sortZ of -1 puts the rocket container ahead of the letters in
		// draw order, so the letters draw over it. The particles are added before the rocket, so
		// the rocket draws over its trail.
		rcont.sortZ = -1f;
		AddChild(rcont);
		shouldSortByZ = true;

		titleParticles.y = rocket.y + 1f;
		titleParticles.x = 22f;
		rcont.AddChild(titleParticles);

		rcont.AddChild(rocket);

		ListenForUpdate(SpinRing);
	}

	public void StartSpin() {
		ListenForUpdate(SpinRing);
	}

	void SpinRing () {
		// At 0.25 degrees per update, one full turn takes 1440 updates.
		this.rotation -= 0.25f;
		fCounter++;
		// Every sixth update the rocket advances one frame, cycling silRocket1 through silRocket6.
		if (fCounter == 6) {
			fCounter = 0;
			rFrame++;
			if (rFrame > 6) {
				rFrame = 1;
			}
			rocket.element = sharedAM.GetElementWithName("silRocket" + rFrame);
			// Puffs are emitted while the counter runs from 1 to 5, giving bursts of five. After
			// that nothing is emitted until the counter passes 5 plus a random extra. The counter
			// then resets to 0 and the next burst begins.
			particleCounter++;
			if (particleCounter < 6) {
				titleParticles.AddParticle(rocketTrail);
			} else if (particleCounter > 5 + RXRandom.Int(3)) {
				particleCounter = 0;
			}
		}
	}
}
