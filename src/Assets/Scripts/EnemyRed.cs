/*
 * Builds a red enemy that appears at the moon's spawn point hidden and tilted, drifts out, then on
 * RevealSubEnemy pops into view with a squash-and-stretch and starts moving once the reveal chain
 * ends. When hit it is hidden, its tweens and updates are stopped, and it moves from the rocket's
 * enemy list to the moon's graveyard. ResurrectRedGuy reverses that and respawns it. The
 * sideToSpawnOn field mirrors every horizontal offset to the side of the spawn point.
 */
using UnityEngine;

public class EnemyRed:EnemyBase
{
    private int sideToSpawnOn;
    private FSprite angrySprite;
    private FAtlasElement shockedFace;
    private FAtlasElement normalFace;
    private GoTweenConfig revealScale1;
    private GoTweenConfig revealScale2;
    private GoTweenConfig revealScale3;

    public EnemyRed():base ()
    {
    }

    override protected void AdditionalInit()
    {
        myRadius = 14.5f;
        minEdgeDist = myRadius*0.95f;
        float howCloseHeFlies = myRadius*2.5f;
        // The threshold is stored squared: with myRadius 14.5 the reach is rocketRadius plus 36.25
        // (14.5 × 2.5), then squared.
        collisionDistSQ = (rocketRadius+howCloseHeFlies)*(rocketRadius+howCloseHeFlies);
        isMoon = false;
        sideToSpawnOn = 1;
        angrySprite = new FSprite("angryThing2");

        // Both faces are fetched once so ChangeFaceToShocked only swaps the sprite's element.
        shockedFace = Futile.atlasManager.GetElementWithName("angryThing3");
        normalFace = Futile.atlasManager.GetElementWithName("angryThing2");
        // These three reusable configs squash the enemy wide, stretch it tall, then settle it back
        // at scale 1 on each reveal.
        revealScale1 = new GoTweenConfig().fScaleX(1.25f).fScaleY(0.75f);
        revealScale2 = new GoTweenConfig().fScaleX(0.85f).fScaleY(1.15f);
        revealScale3 = new GoTweenConfig().fScaleX(1f).fScaleY(1f);

        AddChild(angrySprite);

        GamePlay.sharedGamePlay.AddToEnemyContainer(this);

        SpawnSelf();
    }

    public EnemyRed ResurrectRedGuy()
    {
        GamePlay.sharedGamePlay.AccessRocket().AddEnemyToEnemiesArray(this);
        // Restores the normal face and full scale, which an earlier shocked call or an interrupted
        // squash tween may have changed.
        ChangeFaceToShocked(false);
        SpawnSelf();
        scaleX = 1f;
        scaleY = 1f;
        return this;
    }

    public void ChangeFaceToShocked(bool shocked)
    {
    	if (shocked)
    	{
    		angrySprite.element = shockedFace;
    	}
    	else
    	{
    		angrySprite.element = normalFace;
    	}
    }

    private void SpawnSelf()
    {
        EnemyMoon theMoon = GamePlay.sharedGamePlay.AccessMoon();
        Vector2 theSpawnPoint = theMoon.spawnPoint;
        // A negative spawn x makes the side -1, which flips every horizontal tween offset to the
        // left.
        if (theSpawnPoint.x < 0)
        {
            sideToSpawnOn = -1;
        }
        else
        {
            sideToSpawnOn = 1;
        }

        // Only x is offset from the moon's position; y uses the spawn point as it is.
        x = theMoon.x + theSpawnPoint.x;
        y = theSpawnPoint.y;

        totalVelocity = 3f;

        CalcVelXY();

        isVisible = false;
        rotation = -35f;
        // The sprite is turned opposite to its container, so the two rotations cancel and the face
        // stays level while the body is tilted.
        angrySprite.rotation = 35f;

        // After a 0.5s delay it slides 0.6 × 14.5 = 8.7 units outward and 0.85 × 14.5 ≈ 12.3 units
        // up over 0.9s.
        Go.to(this, 0.9f, new GoTweenConfig().setDelay(0.5f).fPositionX(x+(myRadius*0.6f*sideToSpawnOn)).fPositionY(y+(myRadius*0.85f)));
    }

    public void RevealSubEnemy()
    {
    	isVisible = true;

    	// The move is relative to the current position: 1.2 × 14.5 = 17.4 units outward and about
    	// 19.1 units up.
    	GoTween revealTween = new GoTween(this, 0.25f, new GoTweenConfig().fPositionX(x+(myRadius*1.2f*sideToSpawnOn)).fPositionY(y+(myRadius*1.32f)));
    	revealTween.easeType = GoEaseType.QuintOut;
    	GoTweenChain fullTween = new GoTweenChain().append(revealTween).appendDelay(0.25f);
        // Movement starts only after the 0.25s move plus a 0.25s pause, so 0.5s after the reveal.
        fullTween.setOnCompleteHandler((c)=>ActivateSubEnemy());
    	fullTween.autoRemoveOnComplete = true;
    	fullTween.play();

    	// The scale chain plays alongside the move and lasts about 0.32s in total.
    	GoTweenChain scaleResize = new GoTweenChain().append(new GoTween(this, 0.06666f, revealScale1)).
    		append(new GoTween(this, 0.1f,revealScale2)).
    		append(new GoTween(this, 0.15f,revealScale3));

    	scaleResize.autoRemoveOnComplete = true;
    	scaleResize.goToAndPlay(0f, true);
    }

    private void ActivateSubEnemy()
    {
    	// Clears the tilt applied in SpawnSelf before per-frame movement takes over.
    	rotation = 0f;
    	angrySprite.rotation = 0f;

    	ListenForUpdate(UpdateMovement);
    }

    public override void EnemyHit()
    {
    	DeactivateWithExplosion(false);

        GamePlay sharedPlay = GamePlay.sharedGamePlay;
        sharedPlay.RedThingFreakout(x,y);

        sharedPlay.AccessRocket().RemoveEnemyFromEnemiesArray(this);
        sharedPlay.AccessMoon().AddEnemyToGraveyard(this);
    }

    public void DeactivateWithExplosion(bool exp)
    {
    	Go.killAllTweensWithTarget(this);
		RemoveListenForUpdate();
		
		if (exp)
		{
            // The explosion angle is the heading of the velocity in degrees, and it is negated
            // before it is passed on.
            float rotationToUse = Mathf.Rad2Deg*Mathf.Atan2(enemyVel.y,enemyVel.x);
            GamePlay.sharedGamePlay.PlayExplosion(x,y,-rotationToUse);
			isVisible = false;
		}
		else
		{
			isVisible = false;
		}
    }
}
