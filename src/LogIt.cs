using UnityEngine;

/// <summary>
/// Writes through the engine's log, each message led by its context: the caller, a type's name or nameof(...).
/// </summary>
public static class LogIt
{
    public static void Log(object context, string message)
    {
        Debug.Log("[" + context + "] " + message);
    }

    public static void Error(object context, string message)
    {
        Debug.LogError("[" + context + "] " + message);
    }
}
