/*
 * Serializable grid of nine origins, ordered top, middle, bottom, each left to right.
 */
using System;

[Serializable]
public enum PLAYGROUNDORIGIN
{
	TopLeft,
	TopCenter,
	TopRight,
	MiddleLeft,
	MiddleCenter,
	MiddleRight,
	BottomLeft,
	BottomCenter,
	BottomRight
}
