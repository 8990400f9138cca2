/*
 * Interface adding an Init call to IDisposable, so implementers can be released through Dispose or
 * a using block.
 */
using System;

public interface LockParam : IDisposable
{
    void Init();
}
