/*
 * Serializable manipulator shape choice between Sphere (0) and Box (1).
 */
using System;

[Serializable]
public enum MANIPULATORSHAPE
{
	Sphere,
	Box
}
