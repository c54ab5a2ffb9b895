/*
 * Groups 27 array fields of particle data into one serializable struct: timing, motion, rotation,
 * parent, color, and property-change flags and ids. Because the struct holds only array
 * references, a plain assignment leaves two copies sharing the same arrays, and Clone gives the
 * copy arrays of its own.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
[System.Serializable()]
public struct PlaygroundCache
{
    public float[] size;
    public float[] life;
    public float[] birth;
    public float[] death;
    public bool[] emission;
    public bool[] rebirth;
    public float[] lifetimeOffset;
    public Vector3[] velocity;
    public Vector3[] initialVelocity;
    public Vector3[] initialLocalVelocity;
    public Vector3[] targetPosition;
    public Vector3[] previousTargetPosition;
    public Vector3[] previousParticlePosition;
    public Vector3[] scatterPosition;
    public float[] initialRotation;
    public float[] rotationSpeed;
    public Transform[] parent;
    public Color32[] color;
    public bool[] changedByProperty;
    public bool[] changedByPropertyColor;
    public bool[] changedByPropertyColorLerp;
    public bool[] changedByPropertySize;
    public bool[] changedByPropertyTarget;
    public bool[] changedByPropertyDeath;
    public int[] propertyTarget;
    public int[] propertyId;
    public int[] propertyColorId;
    /// <summary>
    /// Each field is copied with Array.Clone, which makes a new array of the same length holding
    /// the same elements. Any null field throws NullReferenceException here, so every array must be
    /// allocated before cloning.
    /// </summary>
    public PlaygroundCache Clone()
    {
        PlaygroundCache pc;
        pc = new PlaygroundCache();

        // For the float, bool, int, Vector3 and Color32 arrays the copied elements are values, so
        // later writes to either cache do not affect the other.
        pc.size = size.Clone() as float[];
        pc.life = life.Clone() as float[];
        pc.birth = birth.Clone() as float[];
        pc.death = death.Clone() as float[];
        pc.emission = emission.Clone() as bool[];
        pc.rebirth = rebirth.Clone() as bool[];
        pc.lifetimeOffset = lifetimeOffset.Clone() as float[];
        pc.velocity = velocity.Clone() as Vector3[];
        pc.initialVelocity = initialVelocity.Clone() as Vector3[];
        pc.initialLocalVelocity = initialLocalVelocity.Clone() as Vector3[];
        pc.targetPosition = targetPosition.Clone() as Vector3[];
        pc.previousTargetPosition = previousTargetPosition.Clone() as Vector3[];
        pc.previousParticlePosition = previousParticlePosition.Clone() as Vector3[];
        pc.scatterPosition = scatterPosition.Clone() as Vector3[];
        pc.initialRotation = initialRotation.Clone() as float[];
        pc.rotationSpeed = rotationSpeed.Clone() as float[];
        // Transform is a reference type, so the cloned array points at the same Transform objects;
        // only the array itself is new.
        pc.parent = parent.Clone() as Transform[];
        pc.color = color.Clone() as Color32[];
        pc.changedByProperty = changedByProperty.Clone() as bool[];
        pc.changedByPropertyColor = changedByPropertyColor.Clone() as bool[];
        pc.changedByPropertyColorLerp = changedByPropertyColorLerp.Clone() as bool[];
        pc.changedByPropertySize = changedByPropertySize.Clone() as bool[];
        pc.changedByPropertyTarget = changedByPropertyTarget.Clone() as bool[];
        pc.changedByPropertyDeath = changedByPropertyDeath.Clone() as bool[];
        pc.propertyTarget = propertyTarget.Clone() as int[];
        pc.propertyId = propertyId.Clone() as int[];
        pc.propertyColorId = propertyColorId.Clone() as int[];
        return pc;
    }
}
