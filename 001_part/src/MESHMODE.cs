/*
 * Serializable mesh mode that selects either Uv (0) or Vertex (1).
 */
using System;

[Serializable]
public enum MESHMODE
{
	Uv,
	Vertex
}
