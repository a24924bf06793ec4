/*
 * Draws a sprite quad whose four corners each get their own color, so the colors blend across the
 * image. The constructor stores the corners clockwise from top left. PopulateRenderLayer then
 * writes each corner's position, UV and color into the render layer's shared arrays and flags the
 * change.
 */
using UnityEngine;

public class GradientSprite : FSprite
{
	/// <summary>
	/// Corner colors in clockwise order: v0 top left, v1 top right, v2 bottom right, v3 bottom
	/// left. PopulateRenderLayer reads them on every repopulate.
	/// </summary>
	public Color v0Color;
	public Color v1Color;
	public Color v2Color;
	public Color v3Color;
	
    public GradientSprite(FAtlasElement elementName, Color vertexColorTL, Color vertexColorTR, Color vertexColorBR, Color vertexColorBL) : base(elementName) {
		v0Color = vertexColorTL;
		v1Color = vertexColorTR;
		v2Color = vertexColorBR;
		v3Color = vertexColorBL;
	}
	
	public override void PopulateRenderLayer() {
        // Skips all work when the sprite is off stage or has no facet index (-1).
        if(_isOnStage && _firstFacetIndex != -1) {
            _isMeshDirty = false;
			
	        // Each facet is one quad of four vertices, so facet 3 writes vertices 12 to 15. They
	        // are written in the same top-left, top-right, bottom-right, bottom-left order used
	        // for UVs and colors.
	        int baseVertexIndex = _firstFacetIndex * 4;
	        int quad1p2VertexIndex = baseVertexIndex+1;
	        int quad2p1VertexIndex = baseVertexIndex+2;
	        int quad2p2VertexIndex = baseVertexIndex+3;
			
			Vector3[] verts = _renderLayer.vertices;
			Vector2[] uvs = _renderLayer.uvs;
			Color[] cols = _renderLayer.colors;
			
			_concatenatedMatrix.ApplyVector3FromLocalVector2(ref verts[baseVertexIndex], _localVertices[0],0.0f);
			_concatenatedMatrix.ApplyVector3FromLocalVector2(ref verts[quad1p2VertexIndex], _localVertices[1],0.0f);
            _concatenatedMatrix.ApplyVector3FromLocalVector2(ref verts[quad2p1VertexIndex], _localVertices[2],0.0f);
            _concatenatedMatrix.ApplyVector3FromLocalVector2(ref verts[quad2p2VertexIndex], _localVertices[3],0.0f);
			
			//handle uv changes
			uvs[baseVertexIndex] = _element.uvTopLeft;
			uvs[quad1p2VertexIndex] = _element.uvTopRight;
			uvs[quad2p1VertexIndex] = _element.uvBottomRight;
			uvs[quad2p2VertexIndex] = _element.uvBottomLeft;
			
			cols[baseVertexIndex] = v0Color;
			cols[quad1p2VertexIndex] = v1Color;
			cols[quad2p1VertexIndex] = v2Color;
			cols[quad2p2VertexIndex] = v3Color;

			_renderLayer.HandleVertsChange();
		}
	}
}
