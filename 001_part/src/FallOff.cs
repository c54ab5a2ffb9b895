/*
 * Serializable set of three falloff kinds: Gauss (0), Linear (1) and Needle (2).
 */
using System;

[Serializable]
public enum FallOff
{
	Gauss,
	Linear,
	Needle
}
