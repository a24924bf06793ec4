/*
 * Scatters 26 asteroids from fixed tables and animates them on beats 1, 3 and 5. Each asteroid
 * gets its sprite name, flip, x and y from the four parallel arrays at the same index, so every
 * table must have at least 26 entries. On beats 1 and 3 drifting is turned on and every other
 * asteroid grows a little. On beat 5 drifting is turned off and all asteroids tilt the same way.
 * The inherited switchFlag chooses which half of the asteroids grows and which way they tilt.
 */
using UnityEngine;

public class BGTopLayerScr2 : BGObjectsContainerX{
	
	private AnimObject[] astArray;
	
	public BGTopLayerScr2(Vector2 cSize):base(cSize){
		
		CalcBeatStrengthRangeFromOneTo(1.1f);
		
		switchFlag = false;
		
		int[] asteroidNumArr = new int[]{
			2, 2, 2, 
			5, 3, 5,
			3, 9, 3,
			5, 8, 3,
			4, 6, 3,
			4, 5, 6,
			7, 8, 9,
			10, 10,
			11, 11,
			12
		};
		int[] flipArr = new int[]{
			0, 1, 0,
			1, 1, 0,
			0, 1, 1,
			1, 1, 0,
			1, 1, 0,
			0, 0, 0,
			0, 0, 0,
			1, 0, 
			1, 0,
			0
		};
		float[] xArr = new float[]{
			232.25f, -97.1f, 0.65f,
			255.05f, 248.1f, -102.9f,
			311.1f, 224.6f, 156.2f,
			14.55f, 297.35f, -115.65f,
			220.1f, 200.85f, 17.8f,
			-143.15f, 116.2f, 96.35f,
			172.35f, -206.2f, 55.85f,
			-66.3f, 155.85f, 67f,
			-157.7f, -42.7f
		};
		float[] yArr = new float[]{
			-170.75f, -138.75f, -121.6f, 
			-5.3f, 43.75f, -324.2f,
			-80.4f, -64.8f, -186.25f,
			-227.15f, -133.2f, -250.2f,
			-129.1f, 12.9f, -67.75f,
			-193.05f, -33.15f, -235.95f,
			-41f, -192.8f, -177.5f,
			-252.5f, -130.25f,
			-95.45f, -259.75f,
			-171.55f
		};
		
		astArray = new AnimObject[26];
		AnimObject astSpr;
		for(int i = 0, j = astArray.Length; i < j; i++){
			// The sprite name is "asteroid" followed by the table number, for example "asteroid2"
			// at index 0.
			astSpr = new AnimObject("asteroid"+asteroidNumArr[i]);
			astSpr.x = xArr[i];
			astSpr.y = yArr[i];
			if(flipArr[i] == 1){
				astSpr.flipX = true;
			}else{
				astSpr.flipX = false;
			}
			astSpr.elasticity = 0.7f;
			astSpr.StoreInitialShapeAndPos();
			AddChild(astSpr);
			// Drifting starts here right away, and BeatAction later switches it on and off.
			astSpr.DriftWithStep(-10, -5);
			astArray[i] = astSpr;
		}
		
		
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		
		float motionTime = singleBeatTime*0.95f;
		float motionTime2 = singleBeatTime*0.45f;
		if(beatType == 1 || beatType == 3){
			// Flipping once before the loop and once per asteroid makes alternate indices grow.
			// Starting from false, this beat scales indices 0, 2, 4 and so on. The 26 flips inside
			// the loop cancel out, so the next beat 1 or 3 starts from false and scales the odd
			// indices instead.
			switchFlag = !switchFlag;
			AnimObject currAst;
			for(int i = 0, j = astArray.Length; i < j; i++){
				currAst = astArray[i];
				currAst.isDrifting = true;
				if(switchFlag == true){
					// The target is derived from initialScale, so repeated beats never grow past
					// 1.075 times the stored size.
					currAst.ScaleTo(currAst.initialScale*1.075f, motionTime);
				}
				switchFlag = !switchFlag;
			}
		}else if(beatType == 5){
			AnimObject currAst;
			for(int i = 0, j = astArray.Length; i < j; i++){
				currAst = astArray[i];
				currAst.isDrifting = false;
				if(switchFlag == true){
					// The angle is measured from initialRotation, so the tilt stays within ±8
					// degrees and the direction alternates from one beat 5 to the next.
					currAst.RotateTo(currAst.initialRotation + 8, motionTime2);
				}else{
					currAst.RotateTo(currAst.initialRotation - 8, motionTime2);
				}
			}
			switchFlag = !switchFlag;
		}
		
	}
	
}
