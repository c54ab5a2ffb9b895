/*
 * Serializable lerp choice: position and color together (0), position only, or color only.
 */
using System;

[Serializable]
public enum LERPTYPE
{
	PositionColor,
	Position,
	Color
}
