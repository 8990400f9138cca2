/*
 * Lazily creates one shared T on first Instance access, allowing nonpublic constructors through
 * Activator; Destroy clears it so the next access builds another.
 */
using System;

public class CsharpSingleton<T> where T : class
{
    protected CsharpSingleton() { }
    private static T _instance;
    public static T Instance
    {
        get
        {

            if (null == _instance)
            {
                _instance = System.Activator.CreateInstance(typeof(T), true) as T;
            }
            return _instance;
        }
    }

    public static void Destroy()
    {
        _instance = null;
    }
}
