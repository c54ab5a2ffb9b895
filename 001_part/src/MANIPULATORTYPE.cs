/*
 * Serializable list of six manipulator kinds, with None as the default zero.
 */
using System;

[Serializable]
public enum MANIPULATORTYPE
{
	None,
	Attractor,
	AttractorGravitational,
	Repellent,
	Property,
	Combined
}
