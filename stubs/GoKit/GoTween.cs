// Working replacement of the GoKit tween library's members that the game calls: a tween of named float and Color
// properties (public properties or fields, on the target's runtime type) from the values they have when the tween
// starts, after its delay, to the config's end values, with iterations (PingPong or RestartFromBeginning) and
// the ease types the game uses. Everything is copied from the config when the tween is built.
using System;
using System.Reflection;
using UnityEngine;

public sealed class GoTween : AbstractGoTween
{
	private readonly object target;
	private readonly double duration;
	private readonly double delay;
	private readonly int iterations;
	private readonly GoLoopType loopType;
	private readonly PropertyTween[] properties;
	private double elapsed; // own time, delay included
	private bool started;   // start values read

	public GoEaseType easeType { get; set; } = GoEaseType.Linear;

	// does not run until Go.addTween / play, or until a chain it is appended to runs
	public GoTween(object target, float duration, GoTweenConfig config, Action<AbstractGoTween> onComplete = null)
	{
		if (target == null) throw new ArgumentNullException("target");
		if (config == null) throw new ArgumentNullException("config");
		this.target = target;
		this.duration = duration;
		delay = config.delay;
		iterations = config.iterations;
		loopType = config.loopType;
		updateType = config.updateType;
		onCompleteHandler = onComplete ?? config.onCompleteHandler;
		properties = new PropertyTween[config.properties.Count];
		for (int i = 0; i < properties.Length; i++) properties[i] = new PropertyTween(target, config.properties[i]);
	}

	internal override double advance(double dt)
	{
		if (isComplete) return dt;
		if (dt <= 0) return -1;
		elapsed += dt;
		if (elapsed < delay) return -1;
		if (!started)
		{
			foreach (PropertyTween p in properties) p.ReadStart(target);
			started = true;
		}
		double t = elapsed - delay;
		if (iterations > 0 && t >= iterations * duration)
		{
			// the end, set exactly: an even number of PingPong iterations comes back to the start
			bool backAtStart = loopType == GoLoopType.PingPong && iterations % 2 == 0;
			Apply(backAtStart ? 0f : 1f);
			complete();
			return t - iterations * duration;
		}
		if (duration <= 0)
		{
			Apply(1f);
			return -1;
		}
		double iteration = Math.Floor(t / duration);
		double fraction = (t - iteration * duration) / duration;
		if (loopType == GoLoopType.PingPong && iteration % 2 == 1) fraction = 1 - fraction;
		Apply(Ease((float)fraction));
		return -1;
	}

	internal override void rewind()
	{
		elapsed = 0;
		isComplete = false;
	}

	internal override void skipOwnDelay()
	{
		if (elapsed < delay) elapsed = delay;
	}

	internal override bool hasTarget(object target)
	{
		return ReferenceEquals(this.target, target);
	}

	private float Ease(float t)
	{
		if (easeType == GoEaseType.QuintOut)
		{
			float u = 1f - t;
			return 1f - u * u * u * u * u;
		}
		return t;
	}

	private void Apply(float eased)
	{
		foreach (PropertyTween p in properties) p.Set(target, eased);
	}

	// one named property of the target: where it is, where it started and where it goes
	private sealed class PropertyTween
	{
		private readonly GoTweenPropertySpec spec;
		private readonly PropertyInfo property;
		private readonly FieldInfo field;
		private float floatStart, floatEnd;
		private Color colorStart, colorEnd;

		internal PropertyTween(object target, GoTweenPropertySpec spec)
		{
			this.spec = spec;
			Type wanted = spec.isColor ? typeof(Color) : typeof(float);
			// the most derived member of that name wins (a 'new' member hides its base's)
			for (Type type = target.GetType(); type != null && property == null && field == null; type = type.BaseType)
			{
				const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
				PropertyInfo p = type.GetProperty(spec.name, flags);
				if (p != null && p.PropertyType == wanted && p.CanRead && p.CanWrite && p.GetGetMethod() != null && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
				{
					property = p;
					break;
				}
				FieldInfo f = type.GetField(spec.name, flags);
				if (f != null && f.FieldType == wanted && !f.IsInitOnly)
				{
					field = f;
					break;
				}
			}
			if (property == null && field == null)
			{
				throw new ArgumentException("GoTween: " + target.GetType().Name + " has no public " + wanted.Name + " property or field named '" + spec.name + "'");
			}
		}

		internal void ReadStart(object target)
		{
			object value = property != null ? property.GetValue(target) : field.GetValue(target);
			if (spec.isColor)
			{
				colorStart = (Color)value;
				colorEnd = spec.isRelative
					? new Color(colorStart.r + spec.colorEnd.r, colorStart.g + spec.colorEnd.g, colorStart.b + spec.colorEnd.b, colorStart.a + spec.colorEnd.a)
					: spec.colorEnd;
			}
			else
			{
				floatStart = (float)value;
				floatEnd = spec.isRelative ? floatStart + spec.floatEnd : spec.floatEnd;
			}
		}

		internal void Set(object target, float eased)
		{
			object value;
			if (spec.isColor)
			{
				value = eased == 0f ? colorStart : eased == 1f ? colorEnd : Color.Lerp(colorStart, colorEnd, eased);
			}
			else
			{
				value = eased == 0f ? floatStart : eased == 1f ? floatEnd : floatStart + (floatEnd - floatStart) * eased;
			}
			if (property != null) property.SetValue(target, value);
			else field.SetValue(target, value);
		}
	}
}
