/*
 * Sets both channel and inner channel to a fixed code, then runs the base initialisation.
 */
using UnityEngine;

public class BelrenixPlatformFramework : PlatformFramework
{
    public BelrenixPlatformFramework()
    {
    }

    public override void Init()
    {
        _channel      = "ALREBEX";
        _innerChannel = "ALREBEX";

        base.Init();
    }
}
