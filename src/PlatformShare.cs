/*
 * Abstract sharing hook: a platform implements Share and gets its result through ShareCallback.
 */
using System.Collections.Generic;

public abstract class PlatformShare
{
    public abstract void Share();
    public abstract void ShareCallback(bool result, Dictionary<string, string> dic);
}
