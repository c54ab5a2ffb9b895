/*
 * Serializable pixel mode choice between Bilinear (0) and Pixel32 (1).
 */
using System;

[Serializable]
public enum PIXELMODE
{
	Bilinear,
	Pixel32
}
