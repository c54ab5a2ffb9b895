/*
 * Holds a Particle array; copies of this struct share that array.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
[System.Serializable()]
public struct ParticleCache
{
    public ParticleSystem.Particle[] particles;
}
