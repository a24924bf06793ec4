/*
 * Builds a fixed background layer of two dark-blue planet sprites at set offsets, sized by
 * hdScale; it has no beat handler, so nothing here changes after construction.
 */
using UnityEngine;

public class BGPara1LayerScr1 : BGObjectsContainerX {

	public BGPara1LayerScr1(Vector2 cSize):base(cSize) {
		//no dev check
		//no beatAction anims needed

		FSprite softPlanet = new FSprite(GamePlay.softGas);
		softPlanet.x = -110f;
		softPlanet.y = 210f;
		softPlanet.color = GamePlay.planetDkerBlue;
		softPlanet.scale = 0.75f * hdScale;
		
		FSprite stripeyPlanet = new FSprite("stripeyTexturedBG");
		stripeyPlanet.x = 150f;
		stripeyPlanet.y = -100f;
		stripeyPlanet.scale = 0.65f * hdScale;
		stripeyPlanet.color = GamePlay.planetDkerBlue;
		
		AddChild(softPlanet);
		AddChild(stripeyPlanet);

	}
}
