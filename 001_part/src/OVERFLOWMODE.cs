/*
 * Serializable overflow mode with four choices, where SourceTransform is the default zero.
 */
using System;

[Serializable]
public enum OVERFLOWMODE
{
	SourceTransform,
	ParticleSystemTransform,
	World,
	SourcePoint
}
