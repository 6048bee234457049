/*
 * Delay steps in multiples of One, which is 4410; for example Three is 3 × 4410 = 13230, and MAX
 * is 100 steps.
 */
using System;

[System.Serializable]
public enum AudioDelay
{
	Zero = 0,
	One = 4410,
	Two = Zero + One * 2,
	Three = Zero + One * 3,
	Four = Zero + One * 4,
	Five = Zero + One * 5,
	Six = Zero + One * 6,
	Seven = Zero + One * 7,
	Eigth = Zero + One * 8,
	Nine = Zero + One * 9,
	Ten = Zero + One * 10,
	MAX = 441000,// MAX=10S
}
