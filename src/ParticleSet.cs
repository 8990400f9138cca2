/*
 * Extension methods on GameObject that collect every ParticleSystem under an object and scale its
 * emission rate, or its start size and start speed, in place.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ParticleSet
{
    /// <summary>
    /// Returns a new list on each call. Passing true makes GetComponentsInChildren also reach
    /// disabled children, and the null test keeps destroyed components out.
    /// </summary>
    public static List<ParticleSystem> GetParticle(this GameObject go)
    {
        List<ParticleSystem> list = new List<ParticleSystem>();
        ParticleSystem[] componentsInChildren = go.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            if (!(null == componentsInChildren[i]))
            {
                list.Add(componentsInChildren[i]);
            }
        }
        return list;
    }

    public static void SetEffectLevel(this GameObject go, int level)
    {
        // level is a percentage: 50 gives 0.5 and halves each emission rate. The value is
        // multiplied onto the current rate, so two calls at 50 leave a quarter.
        float num = (float)level / 100f;
        List<ParticleSystem> particle = go.GetParticle();
        if (particle.IsNullOrEmpty<ParticleSystem>())
        {
            return;
        }
        for (int i = 0; i < particle.Count; i++)
        {
            particle[i].emissionRate *= num;
        }
    }

    public static void SetEffectSize(this GameObject go, float size)
    {
        // Negative sizes are ignored, but 0 is accepted and sets start size and speed to zero.
        if (size < 0f)
        {
            return;
        }
        List<ParticleSystem> particle = go.GetParticle();
        if (particle.IsNullOrEmpty<ParticleSystem>())
        {
            return;
        }
        for (int i = 0; i < particle.Count; i++)
        {
            // Speed is scaled by the same factor as size, and repeated calls compound.
            particle[i].startSize *= size;
            particle[i].startSpeed *= size;
        }
    }
}
