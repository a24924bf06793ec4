// Working replacement of the Futile 2D framework's members that the game calls: the Futile behaviour (start-up,
// screen, stage, per-frame update/late-update listeners, delayed callbacks, touch dispatch); rendering is a plain
// stand-in: nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FutileParams
{
	// the screen point (0..1 of its size, from the bottom left) where the stage's (0,0) lies
	public Vector2 origin = new Vector2(0.5f, 0.5f);

	// the orientation flags are kept for the caller's sake; the stand-in screen is always the same portrait one
	public FutileParams(bool landscapeLeft, bool landscapeRight, bool portrait, bool portraitUpsideDown)
	{
	}
}

public class FScreen
{
	public float width;
	public float height;
	public float halfWidth;
	public float halfHeight;

	internal Vector2 originInPixels;
}

public class Futile : MonoBehaviour
{
	public delegate void FutileUpdateDelegate();

	public static Futile instance;
	public static FScreen screen;
	public static FStage stage;
	public static FAtlasManager atlasManager;
	public static FAtlasElement whiteElement;
	public static Color white;
	public static bool gamePaused;

	// an attached update or late-update listener of a node on stage; inactive once detached
	internal class ListenerEntry
	{
		public FutileUpdateDelegate callback;
		public bool active = true;
	}

	private class DelayedCallback
	{
		public Action func;
		public double remaining;
		public float startTime; // Time.time of the frame it was asked in: that frame's time doesn't count
	}

	private class TouchCapture
	{
		public FNode node;
		public bool smart;
		public int touchIndex;
	}

	internal static readonly List<ListenerEntry> updateEntries = new List<ListenerEntry>();
	internal static readonly List<ListenerEntry> lateUpdateEntries = new List<ListenerEntry>();
	private static readonly List<DelayedCallback> delayedCallbacks = new List<DelayedCallback>();
	private static readonly Dictionary<int, TouchCapture> touchCaptures = new Dictionary<int, TouchCapture>();

	private void Awake()
	{
		instance = this;
	}

	public void Init(FutileParams futileParams)
	{
		screen = new FScreen();
		screen.width = Screen.width;
		screen.height = Screen.height;
		screen.halfWidth = screen.width * 0.5f;
		screen.halfHeight = screen.height * 0.5f;
		screen.originInPixels = new Vector2(Screen.width * futileParams.origin.x, Screen.height * futileParams.origin.y);

		atlasManager = new FAtlasManager();
		whiteElement = atlasManager.AddElement("white", 16f, 16f);
		white = Color.white;

		stage = new FStage();
	}

	public void StartDelayedCallback(Action func, float delayTime)
	{
		DelayedCallback d = new DelayedCallback();
		d.func = func;
		d.remaining = delayTime;
		d.startTime = Time.time;
		delayedCallbacks.Add(d);
	}

	public void StopDelayedCall(Action func)
	{
		delayedCallbacks.RemoveAll(d => d.func == func);
	}

	private void Update()
	{
		DispatchTouches();
		RunListeners(updateEntries);
		RunDelayedCallbacks();
	}

	private void LateUpdate()
	{
		RunListeners(lateUpdateEntries);
	}

	private void OnDestroy()
	{
		instance = null;
		screen = null;
		stage = null;
		atlasManager = null;
		whiteElement = null;
		white = default(Color);
		gamePaused = false;
		foreach (ListenerEntry e in updateEntries) e.active = false;
		foreach (ListenerEntry e in lateUpdateEntries) e.active = false;
		updateEntries.Clear();
		lateUpdateEntries.Clear();
		delayedCallbacks.Clear();
		touchCaptures.Clear();
		FSoundManager.ResetState();
	}

	internal static ListenerEntry AttachListener(List<ListenerEntry> list, FutileUpdateDelegate callback)
	{
		ListenerEntry e = new ListenerEntry();
		e.callback = callback;
		list.Add(e);
		return e;
	}

	internal static void DetachListener(List<ListenerEntry> list, ListenerEntry e)
	{
		if (e == null) return;
		e.active = false;
		list.Remove(e);
	}

	private static void RunListeners(List<ListenerEntry> list)
	{
		ListenerEntry[] snapshot = list.ToArray();
		foreach (ListenerEntry e in snapshot)
		{
			if (e.active) e.callback();
		}
	}

	private static void RunDelayedCallbacks()
	{
		DelayedCallback[] snapshot = delayedCallbacks.ToArray();
		foreach (DelayedCallback d in snapshot)
		{
			if (d.startTime == Time.time || !delayedCallbacks.Contains(d)) continue; // asked this frame (or time is frozen): no time has passed; or stopped
			d.remaining -= Time.deltaTime;
			if (d.remaining <= 1E-05)
			{
				delayedCallbacks.Remove(d);
				d.func();
			}
		}
	}

	// touches: screen pixels (origin bottom left) to stage points; a Began touch goes to the topmost enabled
	// touchable on stage that takes it, which then gets that finger's Moved and Ended/Canceled
	private static void DispatchTouches()
	{
		if (stage == null) return;
		UnityEngine.Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			UnityEngine.Touch t = touches[i];
			FTouch touch = new FTouch();
			touch.position = new Vector2(t.position.x - screen.originInPixels.x, t.position.y - screen.originInPixels.y);

			if (t.phase == TouchPhase.Began)
			{
				touchCaptures.Remove(t.fingerId);
				List<FNode> order = new List<FNode>();
				stage.CollectTouchables(order);
				for (int n = order.Count - 1; n >= 0; n--)
				{
					FNode node = order[n];
					if (!node.isOnStage) continue;
					bool taken = false;
					bool smart = false;
					if (node.smartTouchEnabled && node is FSmartTouchableInterface)
					{
						smart = true;
						taken = ((FSmartTouchableInterface)node).HandleSmartTouchBegan(i, touch);
					}
					else if (node.singleTouchEnabled && node is FSingleTouchableInterface)
					{
						taken = ((FSingleTouchableInterface)node).HandleSingleTouchBegan(touch);
					}
					else continue;
					if (taken)
					{
						TouchCapture c = new TouchCapture();
						c.node = node;
						c.smart = smart;
						c.touchIndex = i;
						touchCaptures[t.fingerId] = c;
						break;
					}
				}
			}
			else if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
			{
				TouchCapture c;
				if (!touchCaptures.TryGetValue(t.fingerId, out c)) continue;
				if (t.phase != TouchPhase.Moved) touchCaptures.Remove(t.fingerId);
				if (!c.node.isOnStage) continue;
				if (c.smart)
				{
					if (!c.node.smartTouchEnabled) continue;
					FSmartTouchableInterface s = (FSmartTouchableInterface)c.node;
					if (t.phase == TouchPhase.Moved) s.HandleSmartTouchMoved(c.touchIndex, touch);
					else if (t.phase == TouchPhase.Ended) s.HandleSmartTouchEnded(c.touchIndex, touch);
					else s.HandleSmartTouchCanceled(c.touchIndex, touch);
				}
				else
				{
					if (!c.node.singleTouchEnabled) continue;
					FSingleTouchableInterface s = (FSingleTouchableInterface)c.node;
					if (t.phase == TouchPhase.Moved) s.HandleSingleTouchMoved(touch);
					else if (t.phase == TouchPhase.Ended) s.HandleSingleTouchEnded(touch);
					else s.HandleSingleTouchCanceled(touch);
				}
			}
		}
	}
}
