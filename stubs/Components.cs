// Stand-in for the Unity engine's animation, audio, camera and rendering components: not the engine; they keep
// the state the game's scripts set and read, nothing is drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Behaviour
{
    static readonly List<Animator> waiting = new List<Animator>(); // animators with events to send

    [Serializable]
    struct EventSpec
    {
        public string trigger, method;
        public int state;
        public float delay;
    }

    Dictionary<string, int> ints = new Dictionary<string, int>();
    Dictionary<string, float> floats = new Dictionary<string, float>();
    List<EventSpec> events = new List<EventSpec>();
    [NonSerialized] List<(string method, double due)> scheduled = new List<(string, double)>();

    // The last trigger set, for the host to read.
    [NonSerialized] public string lastTrigger;

    // Host API standing in for a clip's animation events: after SetTrigger(trigger), method is sent to the
    // behaviours of this object once delay seconds of scaled time have passed.
    public void AddEvent(string trigger, string method, float delay) =>
        events.Add(new EventSpec { trigger = trigger, method = method, delay = delay });

    // The same for a state's clip: when SetInteger("State", state) changes the value to state.
    public void AddStateEvent(int state, string method, float delay) =>
        events.Add(new EventSpec { state = state, method = method, delay = delay });

    public void SetTrigger(string name)
    {
        lastTrigger = name;
        events.FindAll(e => e.trigger == name).ForEach(Schedule);
    }

    public void SetInteger(string name, int value)
    {
        int old = GetInteger(name);
        ints[name] = value;
        if (name == "State" && old != value) events.FindAll(e => e.trigger == null && e.state == value).ForEach(Schedule);
    }

    public void SetFloat(string name, float value) => floats[name] = value;
    public int GetInteger(string name) => ints.TryGetValue(name, out int v) ? v : 0;

    void Schedule(EventSpec e)
    {
        scheduled.Add((e.method, Engine.now + e.delay));
        if (!waiting.Contains(this)) waiting.Add(this);
    }

    // From the frame loop: due events go out while the animator is enabled and its object active.
    internal static void DeliverEvents()
    {
        foreach (Animator a in waiting.ToArray())
        {
            foreach ((string method, double due) e in a.scheduled.ToArray())
                if (!a.destroyed && Engine.now + Engine.Slack >= e.due)
                {
                    a.scheduled.Remove(e);
                    if (a.enabled && a.owner.activeInHierarchy) Engine.SendToAll(a.owner, e.method);
                }
            if (a.destroyed || a.scheduled.Count == 0) waiting.Remove(a);
        }
    }

    internal static void Reset() => waiting.Clear();
}

public class Animation : Behaviour
{
    public string clip; // the name of the clip last played

    public bool Play(string animation)
    {
        clip = animation;
        return true;
    }
}

public class AudioClip : Object
{
    public float length { get; private set; }

    AudioClip() { }

    public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
        new AudioClip { name = name, length = frequency > 0 ? lengthSamples / (float)frequency : 0f };
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool loop;
    [NonSerialized] double startedAt = double.NaN;

    // From Play until the clip's length has passed in scaled time, unless it loops.
    public bool isPlaying => clip != null && !double.IsNaN(startedAt) && (loop || Engine.now - startedAt < clip.length);

    public void Play() => startedAt = Engine.now;

    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) =>
        Debug.Log("Playing clip '" + (clip == null ? "null" : clip.name) + "' at " + position);
}

public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Nothing = 4 }

public class Camera : Behaviour
{
    public float farClipPlane = 1000f;
    public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

    // The first enabled camera on an active object tagged MainCamera.
    public static Camera main
    {
        get
        {
            foreach (GameObject go in Engine.objects)
                if (!go.destroyed && go.CompareTag("MainCamera") && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled)
                    return c;
            return null;
        }
    }
}

public static class RenderSettings
{
    public static Color fogColor;
    public static float fogDensity;
}

public class Material : Object
{
    public Material() { }
    public Material(string name) { this.name = name; }
}

public class Renderer : Component
{
    public Material material;
    public bool enabled { get; set; } = true;
    public bool isVisible => enabled && owner.activeInHierarchy;
}

public class MeshRenderer : Renderer { }

public class SkinnedMeshRenderer : Renderer { }

public class MeshFilter : Component { }

public class Canvas : Behaviour { }

public class Tree : Component { }
