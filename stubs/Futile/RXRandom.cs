// Working replacement of the Futile 2D framework's members that the game calls: RXRandom, random floats and ints
// drawn from one shared System.Random.
using System;

public static class RXRandom
{
	private static readonly Random random = new Random();

	// [0, 1)
	public static float Float()
	{
		float f = (float)random.NextDouble();
		return f < 1f ? f : 0f; // a double just under 1 can round up to 1f
	}

	// [0, max)
	public static float Float(float max) { return Float() * max; }

	// [-1, 1)
	public static float Float_Minus1_1() { return Float() * 2f - 1f; }

	// [0, max)
	public static int Int(int max) { return random.Next(max); }
}

namespace RXRandomExtensions
{
	// Futile keeps RXRandom's extension methods in this namespace; the game imports it (`using
	// RXRandomExtensions;`) but calls none of them. A namespace only exists across an assembly boundary if it
	// holds a type, hence this empty one.
	internal static class RXRandomExtensionsNamespace { }
}
