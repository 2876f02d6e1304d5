/*
 * Routes game logs to Unity's Debug console behind one static switch that every call checks;
 * EnableLog starts true, so everything prints until the switch is cleared.
 */
using UnityEngine;

/// <summary>
/// 日志封装：EnableLog 为 false 时不输出（DogsGameDefines.SetEnableLog 设置）；socket 线程也会调用。
/// </summary>
public class Debuger
{
    public static bool EnableLog = true;

    public static void Log(object message)
    {
        if (EnableLog)
            Debug.Log(message);
    }

    public static void LogWarning(object message)
    {
        if (EnableLog)
            Debug.LogWarning(message);
    }

    public static void LogError(object message)
    {
        if (EnableLog)
            Debug.LogError(message);
    }
}
