/*
 * Serializable list of seven source kinds, with State as the default zero.
 */
using System;

[Serializable]
public enum SOURCE
{
	State,
	Transform,
	WorldObject,
	SkinnedWorldObject,
	Script,
	Paint,
	Projection
}
