/*
 * Builds a still scene with no beat handling. It has a cratered planet and a gas planet, each
 * placed in its own container with a face sprite on it, and two moons circling the gas planet. The
 * face offsets for both containers are derived from the half-width of the cratered planet's
 * texture.
 */
using UnityEngine;

public class BGTopLayerScr1 : BGObjectsContainerX{
	
	public BGTopLayerScr1(Vector2 cSize):base(cSize){
		FContainer backCont = new FContainer();
		
		FSprite planetSprite = new FSprite("reddishCratered");
		backCont.x = 260f;
		backCont.y = 190f;
		backCont.scale = 0.65f*hdScale;
		backCont.flipX = true;
		
		FContainer dotCont = new FContainer();
		FSprite objectSprite = new FSprite("blueGas");
		dotCont.x = 300f;
		dotCont.y = -80f;
		dotCont.scale = hdScale;
		
		// For example, a 200 px wide texture gives a radius of 100, which puts the two faces at y
		// -20 and y -30 inside their containers.
		float currPlanRadi = planetSprite.textureRect.width*0.5f;
		
		FSprite innerFGSprite = new FSprite("sleepFace2");
		innerFGSprite.y = currPlanRadi*-0.2f;
		innerFGSprite.scale = 0.5f;
		
		// This reuses the first face's element, so both planets show the same face image.
		FSprite objectFaceSprite = new FSprite(innerFGSprite.element);
		objectFaceSprite.y = currPlanRadi*-0.3f;
		objectFaceSprite.scale = 0.5f;
		
		backCont.AddChild(planetSprite);
		backCont.AddChild(innerFGSprite);
		
		dotCont.AddChild(objectSprite);
		dotCont.AddChild(objectFaceSprite);
		
		AddChild(backCont);
		AddChild(dotCont);
		
		// Both satellites orbit the gas planet container's position and get the same orbit
		// arguments except the seventh, which is 1 here and 100 for the second one.
		Satellite satellite = new Satellite("patchyMoonBG", dotCont.GetPosition(), 140f, 0.8f, 55f, 0.2f, 1f, true, false, GamePlay.moonTeal);
		AnimObject satSprite = satellite.AccessPuppetSprite();
		satSprite.scale = 0.8f*hdScale;
		AddChild(satellite);
		Satellite satellite2 = new Satellite("crateredMoonBG", dotCont.GetPosition(), 140f, 0.8f, 55f, 0.2f, 100f, true, false, GamePlay.moonTeal);
		AnimObject satSprite2 = satellite2.AccessPuppetSprite();
		satSprite2.scale = 0.7f*hdScale;
		AddChild(satellite2);
		
		FSprite satFace = new FSprite(GamePlay.moonSleepFace);
		satFace.scale = 0.4f*hdScale;
		satFace.alpha = 0.5f;
		// This face is added to the satellite itself and not to its puppet sprite, so the puppet
		// sprite's scale changes don't affect it.
		satellite.AddChild(satFace);
		FSprite satFace2 = new FSprite(satFace.element);
		satFace2.scale = 0.35f*hdScale;
		satFace2.flipX = true;
		satFace2.x = -2;
		satFace2.alpha = 0.5f;
		satellite2.AddChild(satFace2);
		
	}
	
}
