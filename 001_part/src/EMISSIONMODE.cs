/*
 * Serializable emission mode choice between Time (0) and Scripted (1).
 */
using System;

[Serializable]
public enum EMISSIONMODE
{
	Time,
	Scripted
}
