/*
 * Builds a particle object with one state per mesh, and appends mesh states to existing objects.
 * CreateMeshParticles sizes one particle array from the meshes' vertex counts and fills it from
 * the Shuriken system. It then builds the states, runs Playground.Update and counts the new
 * object.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Events;
[System.Serializable()]
public class MeshParticles : PlaygroundParticles
{
    public static PlaygroundParticles CreateMeshParticles(Mesh[] meshes, Texture2D[] textures, Texture2D[] heightMap, string name, Vector3 position, Quaternion rotation, float particleScale, Vector3[] offsets, Material material)
    {
        PlaygroundParticles pp = PlaygroundParticles.CreateParticleObject(name, position, rotation, particleScale, material);

        pp.states = new List<ParticleState>();

        int[] vertexCount = new int[meshes.Length];
        for (var i = 0; i < meshes.Length; i++)
        {
            vertexCount[i] = meshes[i].vertexCount;
        }
        // Length is the vertexCount entry at the index Playground.Largest returns.
        pp.particleCache.particles = new ParticleSystem.Particle[vertexCount[Playground.Largest(vertexCount)]];
        // Emitting that many particles and reading them back fills the array with live particles.
        pp.shurikenParticleSystem.Emit(pp.particleCache.particles.Length);
        pp.shurikenParticleSystem.GetParticles(pp.particleCache.particles);

        for (var i = 0; i < meshes.Length; i++)
        {
            pp.states.Add(new ParticleState());
            // textures and offsets are read at index i, so each needs at least meshes.Length
            // entries.
            pp.states[i].ConstructParticles(meshes[i], textures[i], particleScale, offsets[i], "State " + i, null);
        }
        Playground.Update(pp);
        Playground.particlesQuantity++;
        return pp;
    }

    public static void Add(PlaygroundParticles meshParticles, Mesh mesh, float scale, Vector3 offset, string stateName, Transform stateTransform)
    {
        meshParticles.states.Add(new ParticleState());
        // The new state is constructed after being appended, and is found at the last index.
        meshParticles.states[meshParticles.states.Count - 1].ConstructParticles(mesh, scale, offset, stateName, stateTransform);
    }


    public static void Add(PlaygroundParticles meshParticles, Mesh mesh, Texture2D texture, float scale, Vector3 offset, string stateName, Transform stateTransform)
    {
        meshParticles.states.Add(new ParticleState());
        meshParticles.states[meshParticles.states.Count - 1].ConstructParticles(mesh, texture, scale, offset, stateName, stateTransform);
    }
}
