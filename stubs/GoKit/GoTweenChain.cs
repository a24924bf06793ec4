// Working replacement of the GoKit tween library's members that the game calls: a chain that runs its tweens and
// appended delays one after another, carrying the time left over by one into the next. A tween's start values are
// read when that tween starts; the chain's completion handler runs after the last of them.
using System.Collections.Generic;
using UnityEngine;

public sealed class GoTweenChain : AbstractGoTween
{
	private readonly List<AbstractGoTween> items = new List<AbstractGoTween>();
	private int current;

	public GoTweenChain() { }

	public GoTweenChain(GoTweenCollectionConfig config)
	{
		if (config != null) updateType = config.updateType;
	}

	// from now on the tween is driven by this chain only
	public GoTweenChain append(AbstractGoTween tween)
	{
		Go.removeTween(tween);
		tween.parentChain = this;
		items.Add(tween);
		return this;
	}

	public GoTweenChain appendDelay(float delay)
	{
		DelayItem item = new DelayItem(delay);
		item.parentChain = this;
		items.Add(item);
		return this;
	}

	internal override double advance(double dt)
	{
		if (isComplete) return dt;
		if (dt <= 0) return -1;
		double remaining = dt;
		while (current < items.Count)
		{
			double left = items[current].advance(remaining);
			if (left < 0) return -1;
			// a handler of the finished item may have removed or killed this chain: it stops here
			if (!isStillDriven) return -1;
			current++;
			remaining = left;
		}
		complete();
		return remaining;
	}

	internal override void rewind()
	{
		current = 0;
		isComplete = false;
		foreach (AbstractGoTween item in items) item.rewind();
	}

	internal override bool hasTarget(object target)
	{
		foreach (AbstractGoTween item in items)
		{
			if (item.hasTarget(target)) return true;
		}
		return false;
	}

	// a pause of the chain's own time
	private sealed class DelayItem : AbstractGoTween
	{
		private readonly double delay;
		private double elapsed;

		internal DelayItem(double delay) { this.delay = delay; }

		internal override double advance(double dt)
		{
			if (isComplete) return dt;
			if (dt <= 0) return -1;
			elapsed += dt;
			if (elapsed < delay) return -1;
			isComplete = true;
			return elapsed - delay;
		}

		internal override void rewind()
		{
			elapsed = 0;
			isComplete = false;
		}

		internal override bool hasTarget(object target) { return false; }
	}
}
