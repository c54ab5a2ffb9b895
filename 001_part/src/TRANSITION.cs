/*
 * Serializable transition kinds: None, Lerp, Fade and Fade2, numbered 0 to 3.
 */
using System;

[Serializable]
public enum TRANSITION
{
	None,
	Lerp,
	Fade,
	Fade2
}
