/*
 * Moves a round enemy around the playfield. The constructor registers it with the player's rocket
 * and works out its edge and collision distances. CalcVelXY picks a random velocity at a fixed
 * speed, and UpdateMovement advances the enemy each frame and bounces it off the side, top and
 * bottom limits. The isMoon flag changes the direction rules in both methods.
 */
using UnityEngine;


public class EnemyBase : FContainer
{
	private float screenHalfWidth;
	private float screenHalfHeight;
	protected float rocketRadius;
	protected float minEdgeDist;
	protected float lowerLimit;
	protected float upperLimit;
	protected float totalVelocity;
	protected Vector2 enemyVel;
	private GamePlay sharedGP;
	protected float intendedFrameRate = 60.0f;
	public float myRadius{ get; protected set; }
	public float collisionDistSQ{ get; protected set; }
	public bool isMoon{ get; protected set; }

	public EnemyBase()
	{
		sharedGP = GamePlay.sharedGamePlay;

		screenHalfWidth = Futile.screen.width * 0.5f;
		screenHalfHeight = Futile.screen.height * 0.5f;

		PlayerRocket rocket = sharedGP.AccessRocket ();
		rocket.AddEnemyToEnemiesArray(this);
		rocketRadius = rocket.rocketRadius;
		myRadius = 37.5f;
		minEdgeDist = myRadius * 0.945f;
		rocketRadius = rocket.rocketRadius;
		// Squared sum of both radii, scaled by 0.875, so a hit counts only a little inside the
		// touching distance.
		collisionDistSQ = (rocketRadius + myRadius) * (rocketRadius + myRadius) * 0.875f;

		lowerLimit = sharedGP.playfieldYOffset + 2;
		upperLimit = sharedGP.playfieldHeight + lowerLimit;

		// Runs last, so subclass overrides already see the radius, limits and registration set
		// above.
		AdditionalInit ();
	}

	protected virtual void AdditionalInit(){}

	public virtual void EnemyHit(){}

	public void CalcVelXY()
	{
		float tV2 = totalVelocity * totalVelocity;
		float percent;
		if( isMoon )
		{
			float minLimit = 0.2f;
			percent = RXRandom.Float () * (0.7f - minLimit) + minLimit;
		}
		else
		{
			percent = (RXRandom.Float () * 8 + 1) * 0.1f;
		}

		// Splitting the squared speed keeps vx²+vy² equal to totalVelocity². For example,
		// totalVelocity 2 and percent 0.25 give y 1 and x about 1.73, before the frame-rate scale
		// of 60.
		float vYsq = percent * tV2;
		enemyVel.y = Mathf.Sqrt (vYsq) * intendedFrameRate;

		float vXsq = (1 - percent) * tV2;

		enemyVel.x = Mathf.Sqrt (vXsq) * intendedFrameRate;

		if(isMoon)
		{
			//random y direction
			if (RXRandom.Int (2) == 1) {
				enemyVel.y *= -1;
			}

			if (RXRandom.Int (2) == 1) {
				enemyVel.x *= -1;
			}
		}
		else
		{
			float midScrXplus = myRadius * 3;
			// A non-moon enemy within three radii of the top starts moving down. On x, one near
			// the right edge always heads left, and one past the left band does so half the time.
			if( y > upperLimit - midScrXplus )
			{
				enemyVel.y = -enemyVel.y;
			}

			if( x > midScrXplus - screenHalfWidth )
			{
				if( x > screenHalfWidth - midScrXplus || RXRandom.Int( 2 ) == 1 )
				{
					enemyVel.x = -enemyVel.x;
				}
			}
		}
	}

	public void UpdateMovement( )
	{
		float modDelta = sharedGP.smoothedDelta;

		float newX = x;
		float newY = y;
		newX += enemyVel.x * modDelta;
		newY += enemyVel.y * modDelta;

		//bounce x direction off left or right side
		if( newX < minEdgeDist - screenHalfWidth    )
		{
			// A non-moon enemy reverses only when heading outward, so one already moving back
			// inward is not flipped again.
			if( isMoon || enemyVel.x < 0 )
			{
				enemyVel.x *= -1;
				newX = minEdgeDist - screenHalfWidth;
			}
		}
		else if( newX > screenHalfWidth - minEdgeDist )
		{
			if( isMoon || enemyVel.x > 0 )
			{
				enemyVel.x *= -1;
				newX = screenHalfWidth - minEdgeDist;
			}
		}

		//bounce y direction off top or bottom
		if( newY < minEdgeDist + lowerLimit )
		{
			enemyVel.y *= -1;
			newY = minEdgeDist + lowerLimit;
		}
		else if( newY > upperLimit - minEdgeDist )
		{
			if( isMoon || enemyVel.y > 0 )
			{
				enemyVel.y *= -1;
				newY = upperLimit - minEdgeDist;
			}
		}

		x = newX;
		y = newY;
	}
}
