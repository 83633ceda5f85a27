// Stand-in for the Unity engine's Input, Screen and Debug: not the engine; keys and touches are set by the host
// for one frame, and logs go to a text writer.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

public enum KeyCode
{
    A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
}

public enum TouchPhase
{
    Began,
    Moved,
    Stationary,
    Ended,
    Canceled
}

public struct Touch
{
    public Vector2 position;
    public TouchPhase phase;
}

public static class Input
{
    static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
    static Touch[] current = new Touch[0];

    public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }

    public static Touch[] touches { get { return (Touch[])current.Clone(); } }

    // Host API: the key counts as held during the next frame only.
    public static void PressKey(KeyCode key) { keysDown.Add(key); }

    // Host API: these touches are seen during the next frame only.
    public static void SetTouches(params Touch[] touches) { current = touches == null ? new Touch[0] : (Touch[])touches.Clone(); }

    internal static void EndFrame()
    {
        keysDown.Clear();
        current = new Touch[0];
    }
}

public static class Screen
{
    public static int height { get; set; } = 1080;
}

public static class Debug
{
    // Where logs go; the host may redirect them.
    public static TextWriter Output = Console.Out;

    public static void Log(object message) { Output.WriteLine(Text(message)); }
    public static void LogError(object message) { Output.WriteLine("Error: " + Text(message)); }

    // Lines are drawn in the editor only.
    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f) { }

    static string Text(object message) { return message == null ? "Null" : message.ToString(); }
}
