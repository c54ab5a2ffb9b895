/*
 * Serializable list of eight sorting modes, from Scrambled (0) to Custom (7).
 */
using System;

[Serializable]
public enum SORTING
{
	Scrambled,
	ScrambledLinear,
	Burst,
	Linear,
	Reversed,
	NearestNeighbor,
	NearestNeighborReversed,
	Custom
}
