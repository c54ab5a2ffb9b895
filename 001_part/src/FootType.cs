/*
 * Serializable foot kind with three values: Player (0), Mech (1) and Spider (2).
 */
using System;

[Serializable]
public enum FootType
{
	Player,
	Mech,
	Spider
}
