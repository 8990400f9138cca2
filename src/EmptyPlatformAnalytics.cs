/*
 * Inherits all analytics behaviour from PlatformAnalytics unchanged, adding nothing.
 */
using UnityEngine;

public class EmptyPlatformAnalytics : PlatformAnalytics
{
    public EmptyPlatformAnalytics()
    {
    }
}
