using System;

public interface ILockable
{
    void Lock();
    void Unlock();
}

// holds the target locked for the length of a using block
public class Lock<T> : IDisposable where T : ILockable
{
    T m_Target;

    public Lock(T target)
    {
        m_Target = target;
        m_Target.Lock();
    }

    public void Dispose()
    {
        m_Target.Unlock();
    }
}
