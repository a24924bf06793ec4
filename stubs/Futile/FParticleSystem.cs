// Working replacement of the Futile 2D framework's members that the game calls: FParticleDefinition (the
// extended, cocos2d-like one the game uses) and an FParticleSystem that really simulates its particles; rendering
// is a plain stand-in: nothing is drawn.
//
// Angles (emitAngle) are degrees measured clockwise from +x, like node rotation: 90 is straight down, 270 up.
// Accelerations are in the usual y-up sense. Particles live in the system's own points.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class FParticleDefinition
{
	public float x;
	public float y;
	public float xVar;
	public float yVar;

	public float lifetime = 1f;
	public float lifeVar;

	public float speed;
	public float speedVar;
	public float emitAngle;
	public float emitAngleVar;

	public float accelX;
	public float accelXVar;
	public float accelY;
	public float accelYVar;
	public float dampeningPercent; // the velocity loses this percent every 1/60 s

	public Color startColor = Color.white;
	public Color endColor = Color.white;

	public float startScale = 1f;
	public float startScaleVar;
	public float endScale = 1f;
	public float endScaleVar;
	// when both startScaleY and endScaleY are 0, the y scale follows the x scale
	public float startScaleY;
	public float startScaleYVar;
	public float endScaleY;
	public float endScaleYVar;

	public float startRotation;
	public float startRotationVar;
	public float endRotation;
	public float endRotationVar;

	public float flickerSpeed;     // flickers a second
	public float flickerIntensity; // the share of the alpha that flickers away (0..1)

	public bool orientToStartAngle;

	internal readonly FAtlasElement[] elements;

	// "star1-4" (or "star4-1") means one of star1…star4, picked at random for each particle
	public FParticleDefinition(string elementName)
	{
		Match m = Regex.Match(elementName ?? "", @"^(.*?)(\d+)-(\d+)$");
		if (m.Success)
		{
			string prefix = m.Groups[1].Value;
			int a = int.Parse(m.Groups[2].Value);
			int b = int.Parse(m.Groups[3].Value);
			int low = Math.Min(a, b);
			int high = Math.Max(a, b);
			elements = new FAtlasElement[high - low + 1];
			for (int i = low; i <= high; i++) elements[i - low] = Futile.atlasManager.GetElementWithName(prefix + i);
		}
		else
		{
			elements = new FAtlasElement[] { Futile.atlasManager.GetElementWithName(elementName) };
		}
	}

	public void SetStartColor(float r, float g, float b, float a = 1f) { startColor = new Color(r, g, b, a); }
	public void SetEndColor(float r, float g, float b, float a = 1f) { endColor = new Color(r, g, b, a); }
}

public class FParticleSystem : FFacetNode
{
	internal class Particle
	{
		public FAtlasElement element;
		public float x, y;
		public float speedX, speedY;
		public float accelX, accelY;
		public float dampening; // fraction of the velocity kept per 1/60 s
		public float lifetime, age;
		public Color startColor, endColor, color;
		public float startScaleX, endScaleX, startScaleY, endScaleY, scaleX, scaleY;
		public float startRotation, endRotation, rotation;
		public float flickerSpeed, flickerIntensity, flickerPhase;
	}

	private readonly int _maxParticleCount;
	internal readonly List<Particle> particles = new List<Particle>(); // oldest first

	public FParticleSystem(int maxParticleCount)
	{
		_maxParticleCount = Math.Max(1, maxParticleCount);
		ListenForUpdate(HandleUpdate);
	}

	// live particles
	public int particleCount { get { return particles.Count; } }

	// takes the definition's current values, each with its random variation
	public void AddParticle(FParticleDefinition particleDefinition)
	{
		FParticleDefinition d = particleDefinition;
		Particle p = new Particle();

		p.element = d.elements[d.elements.Length == 1 ? 0 : RXRandom.Int(d.elements.Length)];
		p.x = Vary(d.x, d.xVar);
		p.y = Vary(d.y, d.yVar);
		p.lifetime = Math.Max(Vary(d.lifetime, d.lifeVar), 0.0001f);

		float angle = Vary(d.emitAngle, d.emitAngleVar);
		float speed = Vary(d.speed, d.speedVar);
		double radians = angle * Math.PI / 180.0;
		p.speedX = speed * (float)Math.Cos(radians);
		p.speedY = -speed * (float)Math.Sin(radians);
		p.accelX = Vary(d.accelX, d.accelXVar);
		p.accelY = Vary(d.accelY, d.accelYVar);
		p.dampening = Mathf.Clamp(1f - d.dampeningPercent / 100f, 0f, 1f);

		p.startColor = d.startColor;
		p.endColor = d.endColor;

		p.startScaleX = Vary(d.startScale, d.startScaleVar);
		p.endScaleX = Vary(d.endScale, d.endScaleVar);
		p.startScaleY = Vary(d.startScaleY, d.startScaleYVar);
		p.endScaleY = Vary(d.endScaleY, d.endScaleYVar);
		if (d.startScaleY == 0f && d.endScaleY == 0f)
		{
			p.startScaleY = p.startScaleX;
			p.endScaleY = p.endScaleX;
		}

		float orient = d.orientToStartAngle ? angle : 0f;
		p.startRotation = Vary(d.startRotation, d.startRotationVar) + orient;
		p.endRotation = Vary(d.endRotation, d.endRotationVar) + orient;

		p.flickerSpeed = d.flickerSpeed;
		p.flickerIntensity = Mathf.Clamp(d.flickerIntensity, 0f, 1f);
		p.flickerPhase = RXRandom.Float((float)(Math.PI * 2.0));

		ApplyLife(p);

		if (particles.Count >= _maxParticleCount) particles.RemoveAt(0);
		particles.Add(p);
	}

	private void HandleUpdate()
	{
		float dt = Time.deltaTime;
		if (dt <= 0f) return;
		for (int i = particles.Count - 1; i >= 0; i--)
		{
			Particle p = particles[i];
			p.age += dt;
			if (p.age >= p.lifetime - 1E-05f) // (the epsilon absorbs the rounding of summed frame times)
			{
				particles.RemoveAt(i);
				continue;
			}
			if (p.dampening < 1f)
			{
				float keep = (float)Math.Pow(p.dampening, dt * 60f);
				p.speedX *= keep;
				p.speedY *= keep;
			}
			p.speedX += p.accelX * dt;
			p.speedY += p.accelY * dt;
			p.x += p.speedX * dt;
			p.y += p.speedY * dt;
			ApplyLife(p);
		}
	}

	// colour, scale and rotation at the particle's age
	private static void ApplyLife(Particle p)
	{
		float t = p.age / p.lifetime;
		p.color = Color.Lerp(p.startColor, p.endColor, t);
		if (p.flickerIntensity > 0f)
		{
			double wave = 0.5 + 0.5 * Math.Sin(p.flickerPhase + p.age * p.flickerSpeed * 2.0 * Math.PI);
			p.color.a *= 1f - p.flickerIntensity * (float)wave;
		}
		p.scaleX = p.startScaleX + (p.endScaleX - p.startScaleX) * t;
		p.scaleY = p.startScaleY + (p.endScaleY - p.startScaleY) * t;
		p.rotation = p.startRotation + (p.endRotation - p.startRotation) * t;
	}

	private static float Vary(float value, float variation)
	{
		return variation == 0f ? value : value + variation * RXRandom.Float_Minus1_1();
	}
}
