/*
 * Turns Unity layer names into an int bit mask in which bit n stands for layer n.
 */
using UnityEngine;

/// <summary>
/// Builds culling and ray masks from layer names.
/// </summary>
public static class LayerMaskExtensions
{
    public static int Create(params string[] layerNames)
    {
        return NamesToMask(layerNames);
    }

    public static int NamesToMask(params string[] layerNames)
    {
        int mask = 0;
        foreach (string name in layerNames)
        {
            int layer = LayerMask.NameToLayer(name);
            // NameToLayer returns -1 for an unknown name, so it adds nothing; layers 0 and 5 give
            // 1 | 32 = 33, and no names give 0.
            if (layer >= 0)
            {
                mask |= 1 << layer;
            }
        }
        return mask;
    }
}
