/*
 * Serializable color source choice between Source (0) and LifetimeColor (1).
 */
using System;

[Serializable]
public enum COLORSOURCE
{
	Source,
	LifetimeColor
}
