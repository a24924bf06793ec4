// Working replacement of the Futile 2D framework's members that the game calls: FNode (the transform of every
// scene-graph node, on-stage state, update listeners, touch enabling) and FMatrix; rendering is a plain stand-in:
// nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FNode
{
	protected bool _isMatrixDirty = true; // set by the game's GUIPanel; nothing reads it
	protected bool _isOnStage;
	protected FMatrix _concatenatedMatrix = new FMatrix(); // read only by GradientSprite.PopulateRenderLayer, which nothing calls

	public int tag;

	private float _x;
	private float _y;
	private float _scaleX = 1f;
	private float _scaleY = 1f;
	private float _rotation;
	private float _alpha = 1f;
	private bool _isVisible = true;
	private float _sortZ;
	internal bool _mirrorX; // flipX of FContainer/FSprite: mirrors x in the node's own transform
	internal FContainer _container;
	private readonly FMatrix _localMatrix = new FMatrix();

	private Futile.FutileUpdateDelegate _updateCallback;
	private Futile.FutileUpdateDelegate _lateUpdateCallback;
	private Futile.ListenerEntry _updateEntry;
	private Futile.ListenerEntry _lateUpdateEntry;
	internal bool singleTouchEnabled;
	internal bool smartTouchEnabled;

	public FNode() { }

	public float x { get { return _x; } set { _x = value; } }
	public float y { get { return _y; } set { _y = value; } }
	public float scaleX { get { return _scaleX; } set { _scaleX = value; } }
	public float scaleY { get { return _scaleY; } set { _scaleY = value; } }

	public float scale
	{
		get { return _scaleX; }
		set { _scaleX = value; _scaleY = value; }
	}

	// degrees, positive = clockwise
	public float rotation { get { return _rotation; } set { _rotation = value; } }

	public float alpha
	{
		get { return _alpha; }
		set { _alpha = Mathf.Clamp(value, 0f, 1f); }
	}

	public bool isVisible { get { return _isVisible; } set { _isVisible = value; } }

	public float sortZ
	{
		get { return _sortZ; }
		set
		{
			_sortZ = value;
			if (_container != null && _container.shouldSortByZ) _container.SortChildrenByZ();
		}
	}

	public FContainer container { get { return _container; } }
	public bool isOnStage { get { return _isOnStage; } }

	public void SetPosition(float newX, float newY) { _x = newX; _y = newY; }
	public void SetPosition(Vector2 newPosition) { SetPosition(newPosition.x, newPosition.y); }
	public Vector2 GetPosition() { return new Vector2(_x, _y); }

	// from this node's own points to the points of the top of its chain of parents (the stage when on stage)
	public Vector2 LocalToGlobal(Vector2 localVector)
	{
		return FullMatrix().Apply(localVector);
	}

	public Vector2 GlobalToLocal(Vector2 globalVector)
	{
		return FullMatrix().Inverse().Apply(globalVector);
	}

	public void MoveToFront() { if (_container != null) _container.MoveChildToEnd(this, true); }
	public void MoveToBack() { if (_container != null) _container.MoveChildToEnd(this, false); }
	public void RemoveFromContainer() { if (_container != null) _container.RemoveChild(this); }

	// one callback per node; called every frame while the node is on stage
	public void ListenForUpdate(Futile.FutileUpdateDelegate callback)
	{
		_updateCallback = callback;
		Futile.DetachListener(Futile.updateEntries, _updateEntry);
		_updateEntry = null;
		if (_isOnStage && _updateCallback != null) _updateEntry = Futile.AttachListener(Futile.updateEntries, _updateCallback);
	}

	public void RemoveListenForUpdate()
	{
		_updateCallback = null;
		Futile.DetachListener(Futile.updateEntries, _updateEntry);
		_updateEntry = null;
	}

	public void ListenForLateUpdate(Futile.FutileUpdateDelegate callback)
	{
		_lateUpdateCallback = callback;
		Futile.DetachListener(Futile.lateUpdateEntries, _lateUpdateEntry);
		_lateUpdateEntry = null;
		if (_isOnStage && _lateUpdateCallback != null) _lateUpdateEntry = Futile.AttachListener(Futile.lateUpdateEntries, _lateUpdateCallback);
	}

	public void RemoveListenForLateUpdate()
	{
		_lateUpdateCallback = null;
		Futile.DetachListener(Futile.lateUpdateEntries, _lateUpdateEntry);
		_lateUpdateEntry = null;
	}

	// touches reach the node (if it implements the matching interface) while it is on stage
	public void EnableSingleTouch() { singleTouchEnabled = true; }
	public void DisableSingleTouch() { singleTouchEnabled = false; }
	public void EnableSmartTouch() { smartTouchEnabled = true; }
	public void DisableSmartTouch() { smartTouchEnabled = false; }

	internal void UpdateLocalMatrix()
	{
		_localMatrix.SetTransform(_x, _y, _mirrorX ? -_scaleX : _scaleX, _scaleY, _rotation);
	}

	private FMatrix FullMatrix()
	{
		FMatrix m = new FMatrix();
		for (FNode n = this; n != null; n = n._container)
		{
			n.UpdateLocalMatrix();
			m.SetConcat(n._localMatrix, m);
		}
		return m;
	}

	internal virtual void HandleEnterStage()
	{
		_isOnStage = true;
		if (_updateCallback != null) _updateEntry = Futile.AttachListener(Futile.updateEntries, _updateCallback);
		if (_lateUpdateCallback != null) _lateUpdateEntry = Futile.AttachListener(Futile.lateUpdateEntries, _lateUpdateCallback);
	}

	internal virtual void HandleLeaveStage()
	{
		_isOnStage = false;
		Futile.DetachListener(Futile.updateEntries, _updateEntry);
		_updateEntry = null;
		Futile.DetachListener(Futile.lateUpdateEntries, _lateUpdateEntry);
		_lateUpdateEntry = null;
	}

	internal virtual void CollectTouchables(List<FNode> order)
	{
		if (singleTouchEnabled || smartTouchEnabled) order.Add(this);
	}
}

// 2D affine transform: (x, y) -> (a*x + c*y + tx, b*x + d*y + ty)
public class FMatrix
{
	internal float a = 1f;
	internal float b;
	internal float c;
	internal float d = 1f;
	internal float tx;
	internal float ty;

	public FMatrix() { }

	public void ApplyVector3FromLocalVector2(ref Vector3 outVector, Vector2 localVector, float z)
	{
		outVector.x = a * localVector.x + c * localVector.y + tx;
		outVector.y = b * localVector.x + d * localVector.y + ty;
		outVector.z = z;
	}

	internal Vector2 Apply(Vector2 v)
	{
		return new Vector2(a * v.x + c * v.y + tx, b * v.x + d * v.y + ty);
	}

	// translate(x,y) · rotate(clockwise degrees) · scale(sx,sy)
	internal void SetTransform(float x, float y, float sx, float sy, float rotationDegrees)
	{
		double r = rotationDegrees * Math.PI / 180.0;
		float cos = (float)Math.Cos(r);
		float sin = (float)Math.Sin(r);
		a = cos * sx;
		b = -sin * sx;
		c = sin * sy;
		d = cos * sy;
		tx = x;
		ty = y;
	}

	// this = m1 · m2 (m2 applied first); m1 or m2 may be this
	internal void SetConcat(FMatrix m1, FMatrix m2)
	{
		float na = m1.a * m2.a + m1.c * m2.b;
		float nb = m1.b * m2.a + m1.d * m2.b;
		float nc = m1.a * m2.c + m1.c * m2.d;
		float nd = m1.b * m2.c + m1.d * m2.d;
		float ntx = m1.a * m2.tx + m1.c * m2.ty + m1.tx;
		float nty = m1.b * m2.tx + m1.d * m2.ty + m1.ty;
		a = na; b = nb; c = nc; d = nd; tx = ntx; ty = nty;
	}

	// a matrix that scales by 0 has no inverse: every point then maps to the node's origin
	internal FMatrix Inverse()
	{
		FMatrix inv = new FMatrix();
		float det = a * d - b * c;
		if (det == 0f)
		{
			inv.a = 0f; inv.b = 0f; inv.c = 0f; inv.d = 0f; inv.tx = 0f; inv.ty = 0f;
			return inv;
		}
		inv.a = d / det;
		inv.b = -b / det;
		inv.c = -c / det;
		inv.d = a / det;
		inv.tx = (c * ty - d * tx) / det;
		inv.ty = (b * tx - a * ty) / det;
		return inv;
	}
}
