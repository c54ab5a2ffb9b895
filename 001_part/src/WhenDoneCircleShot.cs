/*
 * Serializable three-value choice: Nothing (0), Inactivate (1) or Destroy (2).
 */
using System;

[Serializable]
public enum WhenDoneCircleShot
{
	Nothing,
	Inactivate,
	Destroy
}
