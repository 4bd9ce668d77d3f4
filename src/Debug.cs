/*
 * Shadows UnityEngine.Debug with a same-named static class, so Log, LogError and Break calls in
 * this project pass through to Unity only when IsEnable allows it.
 */
using UnityEngine;

public static class Debug
{
    public static void Log(object message)
    {
        if (IsEnable())
        {
            UnityEngine.Debug.Log(message);
        }
    }

    public static void Log(object message, Object context)
    {
        if (IsEnable())
        {
            UnityEngine.Debug.Log(message, context);
        }
    }

    public static void LogError(object message)
    {
        if (IsEnable())
        {
            UnityEngine.Debug.LogError(message);
        }
    }

    public static void Break()
    {
        if (IsEnable())
        {
            UnityEngine.Debug.Break();
        }
    }

    private static bool IsEnable()
    {
        // Unity sets isDebugBuild true in the editor and in development builds.
        return UnityEngine.Debug.isDebugBuild;
    }
}
