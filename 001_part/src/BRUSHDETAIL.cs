/*
 * Declares four serializable brush detail levels, numbered from Perfect (0) to Low (3).
 */
using System;

[Serializable]
public enum BRUSHDETAIL
{
	Perfect,
	High,
	Medium,
	Low
}
