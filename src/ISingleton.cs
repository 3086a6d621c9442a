//***************************************************
//       Singleton.cs
//***************************************************
using UnityEngine;


/// <summary>
/// Lazily creates one shared T per type argument in Instance(), with double-checked locking on
/// syslock so concurrent first calls build only one object and later calls skip the lock; T needs a
/// public parameterless constructor.
/// </summary>
public class ISingleton<T> where T : class, new()
{
    static protected T instance = null;
    private static readonly object syslock = new object();
    public ISingleton()
    {
    }
    public static T Instance()
    {
        if (ISingleton<T>.instance == null)
        {
            lock (syslock)
            {
                if (ISingleton<T>.instance == null)
                {
                    ISingleton<T>.instance = new T();
                }
            }
        }
        return ISingleton<T>.instance;
    }
}
