/*
 * Serializable scatter space choice between Local (0) and Global (1).
 */
using System;

[Serializable]
public enum SOURCESCATTERSPACE
{
	Local,
	Global
}
