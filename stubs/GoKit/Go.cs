// Working replacement of the GoKit tween library's members that the game calls: the component that keeps the live
// tweens and chains and moves them on every frame, by Time.deltaTime, or by Time.unscaledDeltaTime for those whose
// update type is TimeScaleIndependentUpdate (they keep running while Time.timeScale is 0). Its one instance is made
// by the first call that needs it; when it is destroyed (PlayerLoop.Reset) every tween goes with it.
using System.Collections.Generic;
using UnityEngine;

public class Go : MonoBehaviour
{
	private static Go _instance;
	private readonly List<AbstractGoTween> tweens = new List<AbstractGoTween>();

	private static Go instance
	{
		get
		{
			if (_instance == null) _instance = new GameObject("GoKit").AddComponent<Go>();
			return _instance;
		}
	}

	// makes the tween and runs it at once
	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		GoTween tween = new GoTween(target, duration, config);
		addTween(tween);
		return tween;
	}

	public static void addTween(AbstractGoTween tween)
	{
		if (tween == null || tween.inGo) return;
		instance.tweens.Add(tween);
		tween.inGo = true;
	}

	// it stops being updated and keeps its state: added again, it continues from where it was
	public static bool removeTween(AbstractGoTween tween)
	{
		if (tween == null || !tween.inGo || _instance == null) return false;
		tween.inGo = false;
		return _instance.tweens.Remove(tween);
	}

	// every tween on that target and every chain holding one stops; their completion handlers never run
	public static void killAllTweensWithTarget(object target)
	{
		if (_instance == null) return;
		foreach (AbstractGoTween tween in _instance.tweens.ToArray())
		{
			if (tween.hasTarget(target)) removeTween(tween);
		}
	}

	private void Update()
	{
		// handlers may add, remove or kill tweens meanwhile: go over a snapshot, skipping those gone
		foreach (AbstractGoTween tween in tweens.ToArray())
		{
			if (!tween.inGo || tween.isComplete) continue;
			float dt = tween.updateType == GoUpdateType.TimeScaleIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
			tween.advance(dt);
		}
	}

	private void OnDestroy()
	{
		foreach (AbstractGoTween tween in tweens) tween.inGo = false;
		tweens.Clear();
		if (_instance == this) _instance = null;
	}
}
