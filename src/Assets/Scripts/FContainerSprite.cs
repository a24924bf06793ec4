/*
 * Wraps a single FSprite in a container, so it can be moved and scaled as a group while still
 * exposing the sprite's color and atlas element.
 */
using UnityEngine;

public class FContainerSprite:FContainer
{
	private FSprite _cSprite;

	public FContainerSprite(string spriteName):base()
	{
		_cSprite = new FSprite(spriteName);
		AddChild(_cSprite);
	}

	public Color color
	{
		get{return _cSprite.color;}
		set {_cSprite.color = value;}
	}

	public FSprite AccessContainerSprite()
	{
		if (_cSprite != null)
		{
			return _cSprite;
		}
		else
		{
			return null;
		}
	}

	public FAtlasElement element
	{
		get{return _cSprite.element;}
		set 
		{
			// The element is reassigned only when it actually changes.
			if (_cSprite.element != value)
			{
				_cSprite.element = value;
			}
		}
	}

    public Rect BoundingBox 
    {
    	get
    	{
    		// Gives a square of side 1.2 × texture width × scale, centred on the container; a
    		// 20-wide texture at scale 1 gives a 24-unit box starting at x−12, y−12.
    		float widthToUse = AccessContainerSprite().textureRect.width*1.2f*scale;
            return new Rect(x - widthToUse*0.5f,y-widthToUse*0.5f,widthToUse,widthToUse);
    	}
    }
}
