/*
 * Serializable manipulator property transition: None (0), Lerp (1) or Linear (2).
 */
using System;

[Serializable]
public enum MANIPULATORPROPERTYTRANSITION
{
	None,
	Lerp,
	Linear
}
