/*
 * Places two identical green StarDino figures side by side and hands the beat on to them. Beats 2
 * and 4 call BeatActionWithTiming on both, beats 5 and 6 call RWBeatActionWithTiming, and any
 * other beat type does nothing.
 */
using UnityEngine;

public class BGTopLayerScr12 : BGObjectsContainerX{
	
	private StarDino dino1;
	private StarDino dino2;
	
	public BGTopLayerScr12(Vector2 cSize):base(cSize){
		
		Color dinoCol = new Color(0f, 0.9f, 0f);
		
		// Both dinos get the same arguments, so they differ only in their x position.
		dino1 = new StarDino(dinoCol, 0.75f, 2.5f, -30);
		AddChild(dino1);
		dino1.SetPosition(-174, -61);
		
		dino2 = new StarDino(dinoCol, 0.75f, 2.5f, -30);
		AddChild(dino2);
		dino2.SetPosition(116, -61);
		
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		switch(beatType){
			// Beats 2 and 4 run the same call, as do beats 5 and 6.
			case 2:
				dino1.BeatActionWithTiming(singleBeatTime);
				dino2.BeatActionWithTiming(singleBeatTime);
				
			break;
			case 4:
				dino1.BeatActionWithTiming(singleBeatTime);
				dino2.BeatActionWithTiming(singleBeatTime);
			break;
			case 5:
				dino1.RWBeatActionWithTiming(singleBeatTime);
				dino2.RWBeatActionWithTiming(singleBeatTime);
			break;
			case 6:
				dino1.RWBeatActionWithTiming(singleBeatTime);
				dino2.RWBeatActionWithTiming(singleBeatTime);
			break;
		}
	}
	
}
