/*
 * Draws a base hair sprite with fifteen strand sprites on top. Callers can nudge one random strand
 * at a time or restore every strand to its rest angle in hairRots.
 */
using System;
using UnityEngine;
public class CoolHair : FContainer
{
	public CoolHair ()
	{
		FSprite coolHairBase = new FSprite("coolHair");
		this.AddChild(coolHairBase);
		hairRay = new FSprite[totalHairs];
		
		FSprite hp;
		float wval = coolHairBase.textureRect.width;
		float hval = coolHairBase.textureRect.height;
		
		float wval2 = wval * 0.5f;
		float hval2 = hval * 0.5f;
		
		int idVal;
		for(int i = 0; i < totalHairs; i++){
			idVal = i+1;
			hp = new FSprite("coolHair" + idVal);
			hp.anchorX = 1f;
			hp.anchorY = 0f;
			hp.rotation = hairRots[i];
			// Positions are fractions of the base size measured from its centre: xPos 0.7876 on a
			// width of 100 gives x 28.76.
			hp.x = wval*xPos[i]-wval2;
			hp.y = hval*yPos[i]-hval2;
			this.AddChild(hp);
			hairRay[i] = hp;
		}
	}
	/// <summary>
	/// Field initializers run before the constructor body, so these tables are filled when its loop
	/// reads them.
	/// </summary>
	private float[] xPos = new float[]{0.7876f,0.7516f,0.4314f,0.317f,0.209f,0.0425f,0.4281f,0.7386f,0.781f,0.7908f,0.5163f,0.1471f,0.402f,0.8725f,0.9379f};              
	private float[] yPos = new float[]{0.6526f,0.9404f,0.9018f,0.8175f,0.6246f,0.3579f,0.614f,0.6596f,0.9333f,0.6456f,0.8667f,0.5544f,0.6421f,0.5965f,0.4f};
	private short attempts;
	private short totalHairs = 15;
	private short[] hairRots = new short[]{111, 0, -37, -49, -51, -87, -176, 114, 13, 114, -17, -67, -175, -132, -129};
	private FSprite[] hairRay;
	public void ResetHair()
	{
		attempts = 0;
		foreach(FSprite fs in hairRay)
		{
			fs.rotation = hairRots[Array.IndexOf(hairRay,fs)];
		}
	}
	public void MessHair()
	{
		int rndHairToMess = RXRandom.Int((int)totalHairs);
		int diffRot = RXRandom.Int(8)+7;
		
		FSprite tThing = hairRay[rndHairToMess];
		// Strands 0 to 12 turn positive and strands 13 and 14 turn negative, each limited to 45
		// beyond its rest angle. An overshoot retries with another random strand up to three
		// times, then turns this strand the other way.
		if(rndHairToMess < 13){
			if(tThing.rotation+diffRot > hairRots[rndHairToMess] + 45f)
			{
				if(attempts < 3)
				{
					attempts++;
					MessHair();
				}
				else
				{
					tThing.rotation -= diffRot;
				}
			}
			else
			{
				tThing.rotation += diffRot;
			}
		}
		else
		{
			if(tThing.rotation-diffRot < hairRots[rndHairToMess] - 45f)
			{
				if(attempts < 3)
				{
					attempts++;
					MessHair();
				}
				else
				{
					tThing.rotation += diffRot;
				}
			}
			else
			{
				tThing.rotation -= diffRot;
			}
		}
		attempts = 0;
	}
}
