// Working replacement of the Futile 2D framework's members that the game calls: FContainer (children in drawing
// order, optional sorting by sortZ, flipX) and FStage (the root that is always on stage); rendering is a plain
// stand-in: nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FContainer : FNode
{
	private readonly List<FNode> _children = new List<FNode>();
	private bool _sortsByZ;

	public FContainer() { }

	public void AddChild(FNode node)
	{
		AddChildAtIndex(node, int.MaxValue);
	}

	// the index is clamped to 0..number of children; a node already in this container just moves there
	public void AddChildAtIndex(FNode node, int newIndex)
	{
		if (node == null) throw new ArgumentNullException("node");
		for (FNode n = this; n != null; n = n._container)
		{
			if (n == node) throw new InvalidOperationException("Futile: a node can't be added inside itself");
		}

		bool alreadyHere = node._container == this;
		if (alreadyHere) _children.Remove(node);
		else if (node._container != null) node._container.RemoveChild(node);

		if (newIndex < 0) newIndex = 0;
		if (newIndex > _children.Count) newIndex = _children.Count;
		_children.Insert(newIndex, node);

		if (!alreadyHere)
		{
			node._container = this;
			if (_isOnStage) node.HandleEnterStage();
		}
		if (_sortsByZ) SortChildrenByZ();
	}

	public void RemoveChild(FNode node)
	{
		if (node == null || node._container != this) return;
		if (node.isOnStage) node.HandleLeaveStage();
		_children.Remove(node);
		node._container = null;
	}

	public List<FNode> GetAllChildren()
	{
		return new List<FNode>(_children);
	}

	// while true the children are kept in stable order of sortZ
	public bool shouldSortByZ
	{
		get { return _sortsByZ; }
		set
		{
			_sortsByZ = value;
			if (value) SortChildrenByZ();
		}
	}

	public bool flipX
	{
		get { return _mirrorX; }
		set { _mirrorX = value; }
	}

	internal void SortChildrenByZ()
	{
		// insertion sort: stable, and the lists are short
		for (int i = 1; i < _children.Count; i++)
		{
			FNode node = _children[i];
			int j = i - 1;
			while (j >= 0 && _children[j].sortZ > node.sortZ)
			{
				_children[j + 1] = _children[j];
				j--;
			}
			_children[j + 1] = node;
		}
	}

	internal void MoveChildToEnd(FNode node, bool toFront)
	{
		if (!_children.Remove(node)) return;
		if (toFront) _children.Add(node);
		else _children.Insert(0, node);
		if (_sortsByZ) SortChildrenByZ();
	}

	internal override void HandleEnterStage()
	{
		base.HandleEnterStage();
		foreach (FNode child in _children.ToArray())
		{
			if (child._container == this && !child.isOnStage) child.HandleEnterStage();
		}
	}

	internal override void HandleLeaveStage()
	{
		base.HandleLeaveStage();
		foreach (FNode child in _children.ToArray())
		{
			if (child.isOnStage) child.HandleLeaveStage();
		}
	}

	// depth-first, a container before its children: the drawing order (last = topmost)
	internal override void CollectTouchables(List<FNode> order)
	{
		base.CollectTouchables(order);
		foreach (FNode child in _children) child.CollectTouchables(order);
	}
}

// the root of everything drawn: always on stage, identity transform
public class FStage : FContainer
{
	internal FStage()
	{
		_isOnStage = true;
	}
}
