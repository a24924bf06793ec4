/*
 * Drives the player's rocket: it launches from a given x, rises each frame, tests collisions
 * against a list of enemies, and emits flame, smoke and explosion particles into GamePlay's shared
 * particle batches. Entry 0 of the enemy list is left in place by the sub-enemy methods, while
 * entries from index 1 on are treated as EnemyRed and can be exploded, blown away or cleared.
 * Particle definitions are built once in the constructor and retuned by the mode methods (classic,
 * sixty-second, fever). LaunchFromXPos and UpdateRocket then only position and emit them.
 * UpdateRocket is registered for updates and does nothing until a launch sets rocketLive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerRocket : FContainer
{
    private FSprite rocket;
    /// <summary>
    /// feverModeOn records whether the particles are currently tuned for fever, separately from the
    /// public feverMode flag that requests it. slowerDev reduces launch smoke.
    /// </summary>
    private bool feverModeOn, sixtySecModeOn, slowerDev;
    /// <summary>
    /// Entries after index 0 are cast to EnemyRed, and new entries are appended, so index order is
    /// age order.
    /// </summary>
    private List<EnemyBase> enemies;

    private FAtlasElement[] rocketFrames;

    /// <summary>
    /// The rocket starts below rocketLowerLimit and counts as missed once it reaches
    /// rocketUpperLimit.
    /// </summary>
    private float rocketLowerLimit, rocketUpperLimit, rocketYStart,
        flamesYAttach;

    private FParticleDefinition
        rocketFlame, feverParticles, rocketSmoke, launchSparks, launchPuff,
        expLight, expSmoke;

    private FParticleSystem mainAdditivePS, mainNonadditivePS;

    /// <summary>
    /// Rise speed in units per second, set to 360 by InitRocketVars.
    /// </summary>
    private float rocketVel;

    private Vector2 moonPrevPos;

    private bool rocketLive;

    private float moonCollDistSQ;

    private Color
        rFlameStartColFever, rFlameEndColFever;

    public bool feverMode { get; set; }
    public float rocketRadius{ get; private set; }

    private GamePlay.gameModes gameMode;
    private bool nearMiss, checkedNearMissAch;

    /// <summary>
    /// These counters advance once per UpdateRocket call, not per second.
    /// </summary>
    private int rocketFrame, updateFrameCount, particleTimeCount;
    private float hdScale;
    private GamePlay sharedGP;
    /// <summary>
    /// Built once and reused for every pre-explode scale tween.
    /// </summary>
    private GoTweenConfig redPreExplodeScale1, redPreExplodeScale2;

    public PlayerRocket() {
        sharedGP = GamePlay.sharedGamePlay;
        hdScale = sharedGP.hdScale;
        
        rocket = new FSprite("silRocket1");
        AddChild(rocket);
        FAtlasManager am = Futile.atlasManager;
        rocketFrames = new FAtlasElement[6];
        // Loads silRocket1 to silRocket6 into slots 0 to 5, and UpdateRocket cycles through all
        // six.
        for(int i = 1; i < 7; i++) {
            rocketFrames[i-1] = am.GetElementWithName("silRocket" + i);
        }

        nearMiss = false;
        checkedNearMissAch = false;

        rocketRadius = 16;
        feverModeOn = false;
        slowerDev = sharedGP.olderDevice;
        enemies = new List<EnemyBase>();

        rocketLowerLimit = sharedGP.playfieldYOffset;
        // For a 40-unit tall texture, the rocket starts 160 units below the lower limit and is
        // lost 48 units above half the screen height.
        rocketUpperLimit = sharedGP.screenHeight*0.5f 
            + rocket.textureRect.height*1.2f;
        rocketYStart = rocketLowerLimit - rocket.textureRect.height*4;
        // Flames are emitted this far below the rocket's y, 22 percent of the sprite height.
        flamesYAttach = rocket.textureRect.height*0.22f;

        mainAdditivePS = sharedGP.AccessAdditiveParticleBatch();
        mainNonadditivePS = sharedGP.AccessNonadditiveParticleBatch();

        rocketFlame = new RocketFlames("rocketFlame1-4");
        feverParticles = new RocketSparks("smallStar"); 
        rocketSmoke = new RocketSmokeMain("smokePuff1-3");
        expSmoke = new SmokePuffA("smokePuff1-3"); 
        expLight = new ExpLinesA("expLine3-3"); 
        launchSparks = new SparkPop("smallBlob");
        launchPuff = new SmokePuffA("smokePuff1-3");
        // hdScale from GamePlay multiplies every particle scale set in this class.
        feverParticles.startScale = 0.85f*hdScale;
        feverParticles.endScale = 0.55f*hdScale;

        launchPuff.lifetime = 0.7f;
        launchPuff.lifeVar = 0.1f;
        launchPuff.emitAngle = 270;
        launchPuff.emitAngleVar = 38;
        launchPuff.xVar = 3f;
        launchPuff.yVar = 10;
        launchPuff.SetEndColor(0.3f,0.3f,0.6f,0f);
        launchPuff.startRotationVar = 90;
        launchPuff.endRotationVar = 90;
        launchPuff.dampeningPercent = 4.5f;
        launchPuff.y = rocketYStart;
        expLight.emitAngleVar = 18;

        launchSparks.lifetime = 0.4f;
        launchSparks.lifeVar = 0.15f;
        launchSparks.emitAngle = 270;
        launchSparks.emitAngleVar = 30;
        launchSparks.dampeningPercent = 2.5f;
        launchSparks.startScale = 0.65f*hdScale;
        launchSparks.startScaleVar = 0.1f*hdScale;
        launchSparks.endScale = 0.25f*hdScale;
        launchSparks.endScaleVar = 0.1f*hdScale;
        launchSparks.startColor = new Color(1,0.8f,0.5f,1);
        launchSparks.endColor = new Color(1,0.5f,0.2f,0.8f);
        launchSparks.y = rocketYStart;

        redPreExplodeScale1 = new GoTweenConfig().fScale(1.25f);
        redPreExplodeScale2 = new GoTweenConfig().fScale(0.5f);
        
        feverModeOn = false;

        // Both calls use the particle definitions, so they must follow their creation.
        // TurnOffFeverMode gives the flame its normal look.
        InitRocketVars();
        TurnOffFeverMode();
    }

    private void InitRocketVars() {
        rocketVel = 360;
        // Parks the rocket at the screen-width x and the start y while it is not live.
        x = Futile.screen.width;
        y = rocketYStart;
        rocketFlame.x = x;
        rocketSmoke.x = x;
        feverParticles.x = x;
        feverMode = false;
        rocketVel = 360;
        moonPrevPos.x = 0;
        moonPrevPos.y = 0;
        rocketLive = false;
        rocketFrame = 0;
        rocket.element = rocketFrames[0];
        // After 0.12 seconds, GetMoonDetails caches the moon's collision distance and plays an
        // explosion at the rocket's position at that moment.
        Futile.instance.StartDelayedCallback(GetMoonDetails, 0.12f);
        // UpdateRocket returns at once while rocketLive is false, so registering it here is
        // harmless before a launch.
        ListenForUpdate(UpdateRocket);
    }

    private void GetMoonDetails() {
        moonCollDistSQ = sharedGP.AccessMoon().collisionDistSQ;
        ExplodeRocket();
    }

    public void SetSixtySecRocketTrail() {
        // Longer, faster orange-to-blue trail. The Y scales derive from the X values, so a 0.9
        // start scale gives a start Y scale of 1.35 times hdScale.
        rocketFlame.SetStartColor(0.77f, 0.44f, 0.05f, 0.9f);
        rocketFlame.SetEndColor(0.15f, 0.15f, 0.6f, 0);
        rocketFlame.startScale = 0.9f*hdScale;
        rocketFlame.startScaleVar = 0.1f*hdScale;
        rocketFlame.endScale = 1f*hdScale;
        rocketFlame.endScaleVar = 0.22f*hdScale;
        rocketFlame.startScaleY = rocketFlame.startScale*1.5f;
        rocketFlame.startScaleYVar = rocketFlame.startScaleVar*1.5f;
        rocketFlame.endScaleY = rocketFlame.endScale*0.55f;
        rocketFlame.endScaleYVar = rocketFlame.endScaleVar*0.5f;
        rocketFlame.emitAngleVar = 18f;
        rocketFlame.lifetime = 0.28f;
        rocketFlame.lifeVar = 0.05f;
        rocketFlame.speed = 10;
        rocketFlame.speedVar = 5;

        // Gives sideways spread to the sparks that sixty-second mode emits beside the flame.
        // TurnOnFeverMode sets it back to 0.
        feverParticles.accelXVar = 150;

        SetNonFeverExpParticles();
        // UpdateRocket selects the sixty-second emission path from sixtySecModeOn, so feverModeOn
        // stays false here.
        feverModeOn = false;
    }

    public void TurnOnFeverMode() {
        // Bigger, brighter flame plus stronger explosion and launch particles. LaunchFromXPos
        // calls this only when feverMode is requested and feverModeOn is still false.
        rocketFlame.SetStartColor(1f, 0.75f, 0.1f, 1f);
        rocketFlame.SetEndColor(1f, 0.3f, 0.3f, 0f);
        rocketFlame.startScale = 0.82f*hdScale;
        rocketFlame.startScaleVar = 0.05f*hdScale;
        rocketFlame.startScaleY = rocketFlame.startScale*1.6f;
        rocketFlame.startScaleYVar = rocketFlame.startScaleVar*1.5f;
        rocketFlame.endScale = 1.15f*hdScale;
        rocketFlame.endScaleVar = 0.15f*hdScale;
        rocketFlame.endScaleY = rocketFlame.endScale*0.7f;
        rocketFlame.endScaleYVar = rocketFlame.endScaleVar*0.5f;
        rocketFlame.xVar = 2.25f;
        rocketFlame.emitAngleVar = 30f;
        rocketFlame.lifetime = 0.35f;
        rocketFlame.lifeVar = 0.05f;
        rocketFlame.speed = 20;
        rocketFlame.speedVar = 10;

        expSmoke.startScale = 0.85f*hdScale;
        expSmoke.startScaleVar = 0.25f*hdScale;
        expSmoke.endScale = 0.26f*hdScale;
        expSmoke.endScaleVar = 0.1f*hdScale;
        expSmoke.speed = 370;
        expLight.lifetime = 0.3f;
        expLight.lifeVar = 0.03f;
        expLight.startScale = 0.7f*hdScale;
        expLight.startScaleVar = 0.12f*hdScale;
        expLight.endScale = 0.85f*hdScale;
        expLight.endScaleVar = 0.35f*hdScale;
        expLight.startScaleY = expLight.startScale*5;
        expLight.startScaleYVar = expLight.startScaleVar*1.25f;
        expLight.endScaleY = expLight.endScale;
        expLight.endScaleYVar = expLight.endScaleVar*0.65f;
        expLight.speed = 260;
        expLight.speedVar = 30;
        launchPuff.startScale = 0.65f*hdScale;
        launchPuff.startScaleVar = 0.1f*hdScale;
        launchPuff.endScale = 1.65f*hdScale;
        launchPuff.endScaleVar = 0.2f*hdScale;
        launchPuff.SetStartColor(0.6f,0.3f,0.1f,0.8f);
        launchPuff.speed = 250;
        launchPuff.speedVar = 40;
        launchSparks.speed = 250;
        launchSparks.speedVar = 50;

        feverParticles.accelXVar = 0;
        feverModeOn = true;
    }

    public void TurnOffFeverMode() {
        // Narrow, short-lived flame with speed 0 that shrinks from 0.95 to 0.3 times hdScale.
        rocketFlame.emitAngleVar = 4;
        rocketFlame.startScale = 0.95f*hdScale;
        rocketFlame.startScaleVar = 0.05f*hdScale;
        rocketFlame.startScaleY = rocketFlame.startScale*0.5f;
        rocketFlame.startScaleYVar = 0.05f*hdScale;
        rocketFlame.endScale = 0.3f*hdScale;
        rocketFlame.endScaleVar = 0.06f*hdScale;
        rocketFlame.endScaleY = rocketFlame.endScale*0.85f;
        rocketFlame.endScaleYVar = 0.12f*hdScale;
        rocketFlame.lifetime = 0.15f;
        rocketFlame.lifeVar = 0.05f;
        rocketFlame.speed = 0;
        rocketFlame.speedVar = 0;
        rocketFlame.xVar = 1;
        rocketFlame.SetStartColor(1f,0.6f,0f,0.35f);										
        rocketFlame.SetEndColor(0f,0f,0.75f,0f);

        SetNonFeverExpParticles();
        feverModeOn = false;
    }
    
    /// <summary>
    /// Shared by TurnOffFeverMode and SetSixtySecRocketTrail. It resets every explosion and launch
    /// value that TurnOnFeverMode changes.
    /// </summary>
    private void SetNonFeverExpParticles() {
        expSmoke.speed = 330;
        expSmoke.speedVar = 25;
        expSmoke.startScale = 0.65f*hdScale;
        expSmoke.startScaleVar = 0.1f*hdScale;
        expSmoke.endScale = 0.2f*hdScale;
        expSmoke.endScaleVar = 0.08f*hdScale;
        expSmoke.SetStartColor(1f,1f,0.75f,0.7f);
        expSmoke.SetEndColor(0.37f,0.37f,0.45f,0f);
        expLight.speed = 220;
        expLight.speedVar = 20;
        expLight.lifetime = 0.25f;
        expLight.lifeVar = 0.08f;
        expLight.startScale = 0.7f*hdScale;
        expLight.startScaleVar = 0.12f*hdScale;
        expLight.endScale = 0.85f*hdScale;
        expLight.endScaleVar = 0.35f*hdScale;
        expLight.startScaleY = expLight.startScale*4;
        expLight.startScaleYVar = expLight.startScaleVar*0.75f;
        expLight.endScaleY = expLight.endScale;
        expLight.endScaleYVar = expLight.endScaleVar*0.5f;
        expLight.SetStartColor(1f,0.8f,0.5f,1f);
        expLight.SetEndColor(0.5f,0.1f,0.1f,0.5f);
        launchPuff.startScale = 0.5f*hdScale;
        launchPuff.startScaleVar = 0.1f*hdScale;
        launchPuff.endScale = 1.25f*hdScale;
        launchPuff.endScaleVar = 0.15f*hdScale;
        launchPuff.SetStartColor(0.6f,0.3f,0.1f,0.6f);
        launchPuff.speed = 230;
        launchPuff.speedVar = 30;
        launchSparks.speed = 170;
        launchSparks.speedVar = 30;
    }

    public void ResetRocket() {
        rocketLive = false;
        
        // Sub enemies are cleared before InitRocketVars parks the rocket again.
        RemoveAllSubEnemies();
        InitRocketVars();
    }
    
    public void SetRocketGameMode(GamePlay.gameModes gMode) {
        // Classic uses the normal trail with white-to-red sparks. Sixty-second uses its own trail
        // with orange-to-purple sparks and sets sixtySecModeOn, which UpdateRocket and
        // ExplodeRocket check. Any other mode leaves the particles unchanged but is still stored.
        switch(gMode) {
            case GamePlay.gameModes.classicMode:
                TurnOffFeverMode();
                feverParticles.lifetime = 0.25f;
                feverParticles.lifeVar = 0.12f;
                feverParticles.emitAngleVar = 40;
                feverParticles.SetStartColor(1,1,1,1);
                feverParticles.SetEndColor(1,0.3f,0.3f,1);
                sixtySecModeOn = false;
            break;
            case GamePlay.gameModes.sixtySecChallenge:
                SetSixtySecRocketTrail();
                feverParticles.SetStartColor(1,0.7f,0.5f,1);
                feverParticles.SetEndColor(0.3f,0,0.8f,1);
                feverParticles.lifetime = 0.3f;
                feverParticles.lifeVar = 0.1f;
                feverParticles.emitAngleVar = 30;
                sixtySecModeOn = true;
            break;
            default:
            break;
        }
        gameMode = gMode;
    }
    
    private void ExplodeRocket() {
        rocket.isVisible = false;
        expSmoke.x = x;
        expSmoke.y = y;
        expLight.x = x;
        expLight.y = y;
        int lightsNum, smokeNum;
        if(feverModeOn || sixtySecModeOn) {
            lightsNum = 12;
            smokeNum = 14;
        }else{
            lightsNum = 8;
            smokeNum = 10;
        }
        // Eight lights gives 45 degrees, so lines go out at 0, 45 and so on up to 315. With 12
        // lights they are 30 degrees apart.
        float divAngle = 360f/lightsNum;
        expLight.emitAngle = 0;
        // One loop emits smokeNum smoke puffs and the first lightsNum light lines: 10 and 8
        // normally, 14 and 12 in fever or sixty-second mode.
        for(int i = 0; i < smokeNum; i++) {
            if(i < lightsNum) {
                mainAdditivePS.AddParticle(expLight);
                expLight.emitAngle += divAngle;
            }
            mainNonadditivePS.AddParticle(expSmoke);
        }
    }

    private void UpdateRocket() {
        if(!rocketLive) {
            return;
        }
        // At 360 units per second and a smoothed delta of 1/60, the rocket rises 6 units this
        // frame.
        float velFromTime = rocketVel * sharedGP.smoothedDelta;
        
        y += velFromTime;
        
        // Reaching the upper limit costs a life and stops the rocket until the next launch.
        if(y >= rocketUpperLimit) {
            if(feverModeOn) TurnOffFeverMode();
            sharedGP.LoseLifeWithRedThingRemoval(true);
            rocketLive = false;
            sharedGP.AccessMoon().ResetEyesWithAnim(true);
            return;
        }

        EnemyBase enem;
        int numOfEnemy = enemies.Count;
        for (int i = 0; i < numOfEnemy; i++) {
            enem = enemies[i];
            // Squared distances are compared, so no square root is needed.
            Vector2 distVec = GetPosition() - enem.GetPosition();
            float distSQ = distVec.SqrMagnitude();
            if (distSQ <= enem.collisionDistSQ) {
                // For the moon this stays 0, and the moon is never skipped.
                float ignoreDistSQ = 0;
                
                //Leniency for YELLOW and RED enemies so that the player dies
                //less often from not realizing they are near.
                if(!enem.isMoon) {
                    // Near the start line and almost straight below the enemy, a hit needs distSQ
                    // within 28 percent of collisionDistSQ, otherwise within 16 percent. For
                    // collisionDistSQ 1000, that is 280 or 160.
                    if(Mathf.Abs(x-enem.x) < rocketRadius*0.8f && y < 
                            rocketLowerLimit+rocketRadius*2) {
                        ignoreDistSQ = enem.collisionDistSQ*0.28f;
                    }else{
                        ignoreDistSQ = enem.collisionDistSQ*0.16f;
                    }
                }
                // Inside collision range but outside the reduced hit range counts as a graze.
                // Grazing while the rocket is above the enemy sets nearMiss, and the loop moves
                // on.
                if(!enem.isMoon && distSQ > ignoreDistSQ) {
                    if(y > enem.y) {
                        nearMiss = true;
                    }
                    continue;
                }
                // Hitting a non-moon enemy resets the moon's eyes. Hitting the moon after a graze
                // this flight submits the near-miss achievement, at most once, since
                // checkedNearMissAch is set false only in the constructor.
                if(!enem.isMoon) {
                    sharedGP.AccessMoon().ResetEyesWithAnim(true);
                }else if(nearMiss && !checkedNearMissAch) {
                    PlayKit.SubmitAchievement("ACHIEVEMENT_ID_NEAR_MISS");
                    checkedNearMissAch = true;
                }

                // Hides the whole container, including the rocket sprite. The break below stops
                // the enemy loop after the first hit.
                isVisible = false;
                enem.EnemyHit();
                if(feverMode) {
                    FSoundManager.PlaySound("sfx/rocketHit1", 0.75f, 0.8f);
                }else{
                    FSoundManager.PlaySound("sfx/rocketHit1", 0.6f, 1f);
                }
                rocketLive = false;
                ExplodeRocket();
                break;
            }
        }
        // A new frame every fourth update, so the six frames loop every 24 updates.
        updateFrameCount++;
        if(updateFrameCount > 3) {
            rocketFrame++;
            if(rocketFrame > 5) {
                rocketFrame = 0;
            }
            rocket.element = rocketFrames[rocketFrame];
            updateFrameCount = 0;
        }

        // The counter steps 1 to 11, then 0. Sixty-second mode emits a flame and spark pair on
        // even counts, plus an extra pair on 0 and 6, giving 8 pairs per 12 updates. Fever emits 6
        // pairs. Normal mode emits smoke and flame on 10 of 12 counts, skipping 3 and 9.
        particleTimeCount++;
        if(particleTimeCount > 11) particleTimeCount = 0;
        if(sixtySecModeOn) {
            if(particleTimeCount % 2 == 0) {
                rocketFlame.y = y - flamesYAttach;
                feverParticles.y = rocketFlame.y;
                mainAdditivePS.AddParticle(rocketFlame);
                mainAdditivePS.AddParticle(feverParticles);
                if(particleTimeCount % 3 == 0) {
                    mainAdditivePS.AddParticle(feverParticles);
                    mainAdditivePS.AddParticle(rocketFlame);
                }
            }
        }else if(feverModeOn) {
            if(particleTimeCount % 2 == 0) {
                rocketFlame.y = y - flamesYAttach;
                feverParticles.y = rocketFlame.y;
                mainAdditivePS.AddParticle(rocketFlame);
                mainAdditivePS.AddParticle(feverParticles);
            }
        }else{
            if(particleTimeCount % 2 == 0 || particleTimeCount % 3 != 0) {
                rocketSmoke.y = y - flamesYAttach;
                mainNonadditivePS.AddParticle(rocketSmoke);
                rocketFlame.y = y - flamesYAttach;
                mainAdditivePS.AddParticle(rocketFlame);
            }
        }
    }

    public void ExplodeOldestSubEnemyWithAnim(bool willAnimate) {
        int enemyCount = enemies.Count;
        // Requires at least one red. Index 1 holds the oldest, since additions are appended.
        if(enemyCount < 2) {
            return;
        }
        EnemyRed redToExplode = ((EnemyRed) enemies[1]);
        // The animated path grows the red to 1.25 over 0.1 s and shrinks it to 0.5 over 0.15 s.
        // Its completion handler then explodes the red and removes index 1. The plain path does
        // this immediately.
        if(willAnimate){
            GoTweenChain redPreExplodeChain = new GoTweenChain();
            redPreExplodeChain.append(
                new GoTween(redToExplode, 0.1f, redPreExplodeScale1))
                .append(new GoTween(redToExplode, 0.15f, redPreExplodeScale2))
                .setOnCompleteHandler((c) =>
                {
                    redToExplode.DeactivateWithExplosion(true);
                    enemies.RemoveAt(1);
                    sharedGP.AccessMoon().AddEnemyToGraveyard(redToExplode);
                });
            redPreExplodeChain.autoRemoveOnComplete = true;
            redPreExplodeChain.play();
        }else{
            redToExplode.DeactivateWithExplosion(true);
            enemies.RemoveAt(1);
            sharedGP.AccessMoon().AddEnemyToGraveyard(redToExplode);
        }
        // When that was the only red, the moon's spawn animation stops at once, even while an
        // animated explosion is still playing.
        if(enemyCount == 2) {
            sharedGP.AccessMoon().StopSpawnAnim();
        }
    }
    
    public void BlowAwaySubEnemies() {
        int enemyCount = enemies.Count;
        EnemyRed tmpRed;
        EnemyMoon moon = sharedGP.AccessMoon();
        Vector2 moonPos = moon.GetPosition();
        // Walks backward to index 1, so RemoveAt never shifts entries still to be visited, and
        // entry 0 stays.
        for(int i = enemyCount-1; i > 0; i--) {
            tmpRed = (EnemyRed) enemies[i];
            Go.killAllTweensWithTarget(tmpRed);
            tmpRed.RemoveListenForUpdate();
            moon.AddEnemyToGraveyard(tmpRed);
            enemies.RemoveAt(i);
 
            // Each red is detached but left visible, then its x and y are tweened over 0.4 s to
            // 450 times its unit direction from the moon. A red exactly on the moon normalizes to
            // a zero vector and goes to (0,0).
            Vector2 distVector = tmpRed.GetPosition() - moonPos;
            distVector.Normalize();
            Go.to(tmpRed, 0.4f, new GoTweenConfig()
                .fPositionX(distVector.x*450).fPositionY(distVector.y*450));
        }
    }

    public void RemoveAllSubEnemies() {
        int enemyCount = enemies.Count;
        // Uses the same backward removal as BlowAwaySubEnemies, but hides the reds at once instead
        // of animating them away.
        if(enemyCount > 1) {
            EnemyMoon moon = sharedGP.AccessMoon();
            EnemyRed tmpRed;
            for(int i = enemyCount-1; i > 0; i--) {
                tmpRed = (EnemyRed) enemies[i];
                Go.killAllTweensWithTarget(tmpRed);
                tmpRed.RemoveListenForUpdate();
                tmpRed.isVisible = false;
                moon.AddEnemyToGraveyard(tmpRed);
                enemies.RemoveAt(i);
            }
        }
    }

    public bool IsThereARedThing() {
        if(enemies.Count > 1) {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Also switches the oldest red's face to shocked. Returns (0,0) when no red exists.
    /// </summary>
    public Vector2 OldestRedThingPos() {
        if(enemies.Count > 1) {
            EnemyRed redRef = (EnemyRed) enemies[1];
            redRef.ChangeFaceToShocked(true);
            return redRef.GetPosition();
        }
        return new Vector2(0,0);
    }

    public void AddEnemyToEnemiesArray(EnemyBase target) {
        enemies.Add(target);
    }
    
    /// <summary>
    /// Removes only the first matching entry.
    /// </summary>
    public void RemoveEnemyFromEnemiesArray(EnemyBase target) {
        enemies.Remove(target);
    }

    public void LaunchFromXPos(float xPos) {
        rocketLive = false;
        // Restores position and visibility that a hit or explosion left hidden.
        y = rocketYStart;
        x = xPos;
        rocket.isVisible = true;
        isVisible = true;
        // In classic mode the particles follow feverMode and are retuned only on a change.
        // Sixty-second mode keeps its trail and only picks a sound pitch. Other modes play no
        // launch sound.
        if(gameMode == GamePlay.gameModes.classicMode) {
            if(feverMode) {
                if(!feverModeOn) {
                    TurnOnFeverMode();
                }
                FSoundManager.PlaySound("sfx/misc6", 0.5f, 0.8f);
            }else{
                if(feverModeOn) {
                    TurnOffFeverMode();
                }
                FSoundManager.PlaySound("sfx/misc6", 0.4f, 1.8f);
            }
        }else if(gameMode == GamePlay.gameModes.sixtySecChallenge) {
            FSoundManager.PlaySound("sfx/misc6", 0.4f, 1.2f);       
        }
        rocketFlame.x = xPos;
        rocketSmoke.x = xPos;
        feverParticles.x = xPos;
        launchPuff.x = xPos;
        launchSparks.x = xPos;

        rocketLive = true;
        
        particleTimeCount = 0;
        // nearMiss covers a single flight.
        nearMiss = false;
        int launchParticlesNum;
        if(feverMode) {
            launchParticlesNum = 14;
        }else{
            launchParticlesNum = 10;
        }
        int smokePartNum = 8;
        // A fever launch on an older device emits 5 puffs and 14 sparks, and a normal launch on a
        // newer one emits 8 puffs and 10 sparks, all into the additive batch.
        if(slowerDev) {
            smokePartNum = 5;
        }
        for(int i = 0; i < launchParticlesNum; i++) {
            if(i < smokePartNum) {
                mainAdditivePS.AddParticle(launchPuff);
            }
            mainAdditivePS.AddParticle(launchSparks);
        }
    }
}
