/*
 * Draws a rectangular panel centred on its origin: an optional border of corner and edge sprites,
 * an optional gradient fill with an optional gloss sheen, and a hidden white highlight layer. The
 * constructor picks each part from its arguments; ClickAnimWithSpeed later squeezes the panel and
 * flashes the highlight, and ChangeBorderAndFillColor recolours border and fill.
 */
using UnityEngine;

public class GUIPanel : FContainer {
	
	float gradStrength;
	FLabel textLabel;
	
	public Vector2 guiPanelSize;
	
	GradientSprite bgLayer;
	FSprite hilightLayer;
	FContainer guiBorder;
	
	public GUIPanel (Vector2 panelSize, Color borderColor, Color fillColor, bool glossLayerOn) {
		
		float halfWidth = panelSize.x * 0.5f;
		float halfHeight = panelSize.y * 0.5f;
		
		guiPanelSize = panelSize;
		
		bool hasBorder = true;
		
		float offsetForBackdrop = 0;
		
		// A border colour with zero red, green and blue, whatever its alpha, means no border;
		// guiBorder stays null, which ChangeBorderAndFillColor checks.
		if (borderColor.r == 0 && borderColor.g == 0 && borderColor.b == 0) {
			//Do not create border
			hasBorder = false;
			guiBorder = null;
			
		} else {
			
			FSprite bottomLeftCorner = new FSprite("menuBorderBL");
			// Right-side pieces reuse the left textures mirrored by a negative width, so the same
			// anchors place them inward from the opposite edge.
			FSprite bottomRightCorner = new FSprite("menuBorderBL");
			bottomRightCorner.width *= -1;
			
			FSprite topLeftCorner = new FSprite("menuBorderTL");
			FSprite topRightCorner = new FSprite("menuBorderTL");
			topRightCorner.width *= -1;
			
			FSprite topBorder = new FSprite("menuBorderT");
			FSprite bottomBorder = new FSprite("menuBorderB");
			
			FSprite leftBorder = new FSprite("menuBorderL");
			FSprite rightBorder = new FSprite("menuBorderL");
			rightBorder.width *= -1;
			
			bottomLeftCorner.SetAnchor(0.0f, 0.0f);
			bottomRightCorner.SetAnchor(0.0f, 0.0f);
			topLeftCorner.SetAnchor(0.0f, 1.0f);
			topRightCorner.SetAnchor(0.0f, 1.0f);
			
			bottomBorder.anchorY = 0;
			
			topBorder.anchorY = 1;
		
			leftBorder.anchorX = 0;
			
			rightBorder.anchorX = 0;
			
			bottomLeftCorner.SetPosition(-halfWidth, -halfHeight);
			bottomRightCorner.SetPosition(halfWidth, -halfHeight);
			topLeftCorner.SetPosition(-halfWidth, halfHeight);
			topRightCorner.SetPosition(halfWidth, halfHeight);
			
			bottomBorder.y = -halfHeight;
			topBorder.y = halfHeight;
			
			leftBorder.x = -halfWidth;
			
			rightBorder.x = halfWidth;
		
			// Horizontal edges span the panel width less three quarters of a corner width;
			// vertical edges span the height less one corner height.
			bottomBorder.scaleX = (panelSize.x - bottomLeftCorner.textureRect.width * 0.75f) / bottomBorder.textureRect.width;
			topBorder.scaleX = bottomBorder.scaleX;
		
			leftBorder.scaleY = (panelSize.y - bottomLeftCorner.textureRect.height) / leftBorder.textureRect.height;
			rightBorder.scaleY = leftBorder.scaleY;
		
			topBorder.color = borderColor;
			bottomBorder.color = borderColor;
			leftBorder.color = borderColor;
			rightBorder.color = borderColor;
			
			bottomLeftCorner.color = borderColor;
			bottomRightCorner.color = borderColor;
			topLeftCorner.color = borderColor;
			topRightCorner.color = borderColor;
			
			guiBorder = new FContainer();
			
			guiBorder.AddChild(topBorder);
			guiBorder.AddChild(leftBorder);
			guiBorder.AddChild(rightBorder);
			guiBorder.AddChild(bottomBorder);
			
			guiBorder.AddChild(bottomLeftCorner);
			guiBorder.AddChild(bottomRightCorner);
			guiBorder.AddChild(topLeftCorner);
			guiBorder.AddChild(topRightCorner);
			
			// The fill is inset by a quarter corner width on both axes.
			offsetForBackdrop = bottomLeftCorner.textureRect.width * 0.25f;
		}
		
		Vector2 bgSize;
		
		if (hasBorder) {
			bgSize = new Vector2(panelSize.x - offsetForBackdrop, panelSize.y - offsetForBackdrop);
		} else {
			bgSize = panelSize;
		}
			
		// A fully transparent fill creates no backdrop and leaves bgLayer null.
		if (fillColor.a > 0) {
			CreateBackdrop(bgSize, fillColor, glossLayerOn);
		}
		
//HIGHLIGHT LAYER---------------------------------------------
		
		hilightLayer = new FSprite(Futile.whiteElement);
		hilightLayer.width = bgSize.x;
		hilightLayer.height = bgSize.y;
		
		hilightLayer.alpha = 0;
		
		hilightLayer.isVisible = false;
			
		AddChild(hilightLayer);
		
		if (hasBorder) {
			AddChild(guiBorder);
		}
	}
	
	/// <summary>
	/// The fill runs from the full colour on two vertices to half its alpha on the other two. The
	/// sheen covers the upper 40% of the fill, anchored at its top edge.
	/// </summary>
	void CreateBackdrop (Vector2 bgSize, Color fillColor, bool glossOn) {
		
		Color transparentColor = fillColor;
		transparentColor.a = fillColor.a * 0.5f;
		
		bgLayer = new GradientSprite(Futile.whiteElement, fillColor, fillColor, transparentColor, transparentColor);
		bgLayer.color = fillColor;
		bgLayer.width = bgSize.x;
		bgLayer.height = bgSize.y;
		
		AddChild(bgLayer);
	
		if (glossOn) {
			Color highlightColor = Futile.white;
			highlightColor.a = 0.32f;
			
			Color lowlightColor = Futile.white;
			lowlightColor.a = 0.05f;
			
			GradientSprite sheen = new GradientSprite(Futile.whiteElement, highlightColor, highlightColor, lowlightColor, lowlightColor);
			sheen.width = bgSize.x;
			sheen.height = bgSize.y * 0.4f;
			sheen.anchorY = 1.0f;
			sheen.y = bgSize.y * 0.5f;
		
			AddChild(sheen);
		}
		
	}
	
	/// <summary>
	/// Restarts from scale 1, dips to 0.95 and back over two animSpeed steps, and flashes the
	/// highlight to alpha 0.2 and out in step; both chains remove themselves when done.
	/// </summary>
	public void ClickAnimWithSpeed (float animSpeed) {
		scale = 1.0f;
		
		GoTween grow = new GoTween(this, animSpeed, new GoTweenConfig().fScale(0.95f));
		GoTween shrink = new GoTween(this, animSpeed, new GoTweenConfig().fScale(1.0f));
		
		GoTweenChain squeeze = new GoTweenChain().append(grow).append(shrink);
		squeeze.autoRemoveOnComplete = true;
		squeeze.play();
		
		hilightLayer.alpha = 0;
		hilightLayer.isVisible = true;
		
		GoTween hiAdd = new GoTween (hilightLayer, animSpeed, new GoTweenConfig().fAlpha(0.2f));
		GoTween hiSub = new GoTween (hilightLayer, animSpeed, new GoTweenConfig().fAlpha(0).onComplete(delegate {
			hilightLayer.isVisible = false;
		}));
		
		GoTweenChain highlight = new GoTweenChain().append(hiAdd).append(hiSub);
		highlight.autoRemoveOnComplete = true;
		highlight.play();
	}
	
	/// <summary>
	/// Every child of guiBorder is recoloured as an FSprite. The fill uses the same full and half
	/// alpha split as CreateBackdrop; the gloss sheen keeps its colours.
	/// </summary>
	public void ChangeBorderAndFillColor (Color bColor, Color fColor) {
		
		if (guiBorder != null) {
			foreach (FSprite border in guiBorder.GetAllChildren()) {
				border.color = bColor;
			}
		}
		
		Color translucentColor = fColor;
		translucentColor.a = fColor.a * 0.5f;
		
		if (bgLayer != null) {
			bgLayer.v0Color = fColor;
			bgLayer.v1Color = fColor;
			bgLayer.v2Color = translucentColor;
			bgLayer.v3Color = translucentColor;
		}
		
		_isMatrixDirty = true;
		
	}
	
}
