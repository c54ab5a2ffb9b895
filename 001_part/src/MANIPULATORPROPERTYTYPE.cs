/*
 * Serializable list of eleven manipulator property kinds, with None as the default zero.
 */
using System;

[Serializable]
public enum MANIPULATORPROPERTYTYPE
{
	None,
	Color,
	Velocity,
	AdditiveVelocity,
	Size,
	Target,
	Death,
	Attractor,
	Gravitational,
	Repellent,
	LifetimeColor
}
