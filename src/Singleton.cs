/*
 * Gives lazy, single-instance access to a plain class T, creating it on the first read of
 * Instance.
 */
using System;

public class Singleton<T> where T : class
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                Type type = typeof(T);
                // The true argument allows a non-public parameterless constructor to be used.
                instance = Activator.CreateInstance(type, true) as T;
            }
            return instance;
        }
    }

    public static bool Exists()
    {
        return instance != null;
    }
}
