// Stand-in for the Unity engine's player loop, script messages and Time: not the engine; a frame driver for hosts,
// enough for the game's scripts to run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Time
{
    static float scale = 1f;

    public static float deltaTime { get; internal set; }
    public static float fixedDeltaTime { get; set; } = 0.02f;
    public static int frameCount { get; internal set; }
    public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }
}

public static class Engine
{
    // Unscaled seconds per frame.
    public static float FrameTime = 0.02f;

    // Frame times are floats, so their sum falls a hair short of round numbers: timers allow for that.
    internal const double Slack = 1e-4;

    internal static double now; // scaled seconds
    static double fixedAccumulator;
    internal static readonly List<GameObject> objects = new List<GameObject>();
    static readonly List<Object> pendingDestroy = new List<Object>();
    static readonly List<Coroutine> coroutines = new List<Coroutine>();
    static readonly List<Invocation> invokes = new List<Invocation>();
    static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

    sealed class Invocation
    {
        public MonoBehaviour owner;
        public string method;
        public double due;
        public float rate;
        public bool over;
    }

    // Runs frames until that much unscaled time has passed.
    public static void Run(float seconds)
    {
        int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
        for (int i = 0; i < frames; i++) Frame();
    }

    public static void Frame()
    {
        Time.frameCount++;
        float dt = FrameTime * Time.timeScale, step = Time.fixedDeltaTime;
        Time.deltaTime = dt;
        now += dt;
        StartPass(); // as in the engine, Start comes before a behaviour's first FixedUpdate
        for (fixedAccumulator += dt; step > 0f && fixedAccumulator + 1e-6 >= step; fixedAccumulator -= step)
        {
            Time.deltaTime = step;
            foreach (MonoBehaviour mb in Behaviours())
                if (Running(mb)) Send(mb, "FixedUpdate");
            Physics.Step(step);
        }
        Time.deltaTime = dt;
        StartPass();
        foreach (MonoBehaviour mb in Behaviours())
            if (Running(mb)) Send(mb, "Update");
        ResumeCoroutines(false);
        RunInvokes();
        Animator.DeliverEvents();
        foreach (GameObject go in objects.ToArray())
        {
            Camera cam = go.destroyed || !go.activeInHierarchy ? null : go.GetComponent<Camera>();
            if (cam == null || !cam.enabled) continue;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.live && !mb.destroyed) Send(mb, "OnPreCull");
        }
        ResumeCoroutines(true);
        for (int pass = 0; pass < 100 && pendingDestroy.Count > 0; pass++)
        {
            Object[] batch = pendingDestroy.ToArray();
            pendingDestroy.Clear();
            foreach (Object o in batch) DestroyNow(o);
        }
        objects.RemoveAll(o => o.destroyed);
        Input.EndFrame();
    }

    // Destroys every object at once and resets time and input: a fresh start for hosts and tests, and what
    // Application.LoadLevel does before calling the loader. Time.timeScale stays, as the engine keeps it across loads.
    public static void Clear()
    {
        DestroyAll();
        Time.frameCount = 0;
        Time.deltaTime = 0f;
        now = fixedAccumulator = 0;
        Input.EndFrame();
    }

    static void DestroyAll()
    {
        // Messages sent while destroying may make objects; those go too.
        for (int pass = 0; pass < 10; pass++)
        {
            GameObject[] roots = objects.Where(o => !o.destroyed && o.trs.parentT == null).ToArray();
            if (roots.Length == 0) break;
            foreach (GameObject root in roots) DestroyGameObject(root);
        }
        objects.Clear();
        pendingDestroy.Clear();
        coroutines.Clear();
        invokes.Clear();
        Physics.Reset();
        Animator.Reset();
    }

    internal static void Check(Object o)
    {
        if (o.destroyed)
            throw new MissingReferenceException("The object of type '" + o.GetType().Name + "' has been destroyed but you are still trying to access it.");
    }

    internal static List<MonoBehaviour> Behaviours()
    {
        List<MonoBehaviour> list = new List<MonoBehaviour>();
        foreach (GameObject go in objects)
            if (!go.destroyed) list.AddRange(go.components.OfType<MonoBehaviour>());
        return list;
    }

    static bool Running(MonoBehaviour mb) => mb.live && mb.started && !mb.destroyed;

    static void StartPass()
    {
        foreach (MonoBehaviour mb in Behaviours())
            if (mb.live && !mb.started && !mb.destroyed)
            {
                mb.started = true;
                Send(mb, "Start");
            }
    }

    // ---- Lifecycle ----

    // Brings a behaviour in line with its object: Awake the first time the object is active in the hierarchy,
    // then OnEnable / OnDisable as enabled and activeInHierarchy change.
    internal static void UpdateState(MonoBehaviour mb)
    {
        if (mb.destroyed) return;
        GameObject go = mb.owner;
        if (!go.activeInHierarchy)
        {
            StopCoroutines(mb);
            SetLive(mb, false);
            return;
        }
        if (!mb.awoken)
        {
            mb.awoken = true;
            Send(mb, "Awake");
            if (mb.destroyed || !go.activeInHierarchy) return;
        }
        SetLive(mb, mb.enabled);
    }

    static void SetLive(MonoBehaviour mb, bool live)
    {
        if (mb.live == live) return;
        mb.live = live;
        Send(mb, live ? "OnEnable" : "OnDisable");
    }

    // Walks an object and its descendants in hierarchy order after its activeInHierarchy may have changed.
    internal static void Refresh(GameObject go)
    {
        if (go.destroyed) return;
        foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) UpdateState(mb);
        foreach (Transform child in go.trs.children.ToArray()) Refresh(child.owner);
    }

    // ---- Destroy ----

    internal static void DestroyLater(Object obj)
    {
        if (obj != null && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
    }

    internal static void DestroyNow(Object obj)
    {
        if (obj == null || obj.dying) return;
        if (obj is GameObject go) DestroyGameObject(go);
        else if (obj is Component c) DestroyComponents(new List<Component> { c });
        else obj.destroyed = true;
    }

    static void DestroyGameObject(GameObject go)
    {
        List<GameObject> all = new List<GameObject>();
        Subtree(go, all);
        foreach (GameObject o in all) o.dying = true;
        DestroyComponents(all.SelectMany(o => o.components).ToList());
        foreach (GameObject o in all) o.destroyed = true;
        go.trs.parentT?.children.Remove(go.trs);
    }

    static void Subtree(GameObject go, List<GameObject> into)
    {
        into.Add(go);
        foreach (Transform child in go.trs.children) Subtree(child.owner, into);
    }

    // OnDisable to the live ones, then gone.
    static void DestroyComponents(List<Component> list)
    {
        foreach (Component c in list) c.dying = true;
        foreach (MonoBehaviour mb in list.OfType<MonoBehaviour>())
            if (!mb.destroyed) SetLive(mb, false);
        foreach (Component c in list)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb) StopCoroutines(mb);
            if (!(c is Transform)) c.owner.components.Remove(c);
        }
    }

    // ---- Messages ----

    // Sends a message by name to one behaviour, private methods included. With an argument, a method taking one
    // parameter of a fitting type is preferred, and one without parameters also does. Returns false if none.
    internal static bool Send(MonoBehaviour mb, string message, object arg = null, bool withArg = false)
    {
        MethodInfo method = null;
        bool passArg = false;
        foreach (MethodInfo m in Methods(mb.GetType(), message))
        {
            ParameterInfo[] ps = m.GetParameters();
            if (withArg && ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
            {
                method = m;
                passArg = true;
                break;
            }
            if (ps.Length == 0 && method == null) method = m;
        }
        if (method == null) return false;
        try
        {
            if (method.Invoke(mb, passArg ? new[] { arg } : null) is IEnumerator routine && !mb.destroyed) StartCoroutine(mb, routine);
        }
        catch (TargetInvocationException e)
        {
            LogException(e.InnerException ?? e, mb, message);
        }
        return true;
    }

    // To every behaviour of the object, disabled ones included.
    internal static void SendToAll(GameObject go, string message, object arg = null, bool withArg = false)
    {
        foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            if (!mb.destroyed) Send(mb, message, arg, withArg);
    }

    static MethodInfo[] Methods(Type type, string name)
    {
        if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
        List<MethodInfo> list = new List<MethodInfo>();
        for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1));
        return methodCache[(type, name)] = list.ToArray();
    }

    static void LogException(Exception e, MonoBehaviour mb, string message)
    {
        string at = e.StackTrace == null ? "" : " " + e.StackTrace.Split('\n')[0].Trim();
        Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + mb.GetType().Name + "." + message + ")" + at);
    }

    // ---- Coroutines: stopped when the object is deactivated or destroyed ----

    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine == null) return null;
        if (owner.destroyed || !owner.owner.activeInHierarchy)
        {
            Debug.LogError("Coroutine couldn't be started because the game object '" + owner.owner.name + "' is inactive!");
            return null;
        }
        Coroutine co = new Coroutine(owner, routine);
        coroutines.Add(co);
        Step(co);
        return co;
    }

    internal static void StopCoroutines(MonoBehaviour owner)
    {
        foreach (Coroutine co in coroutines)
            if (ReferenceEquals(co.owner, owner)) co.done = true;
    }

    static void Step(Coroutine co)
    {
        object current;
        try
        {
            co.done = !co.routine.MoveNext();
            if (co.done) return;
            current = co.routine.Current;
        }
        catch (Exception e)
        {
            co.done = true;
            LogException(e, co.owner, "coroutine");
            return;
        }
        co.yieldFrame = Time.frameCount;
        co.waitingFor = current;
        if (current is WaitForSeconds wait) co.resumeAt = now + wait.seconds;
    }

    static bool Ready(Coroutine co, bool endOfFrame)
    {
        if (co.done || co.owner.destroyed) return false;
        if (co.waitingFor is WaitForEndOfFrame) return endOfFrame;
        if (endOfFrame || Time.frameCount <= co.yieldFrame) return false;
        return !(co.waitingFor is WaitForSeconds) || now + Slack >= co.resumeAt;
    }

    static void ResumeCoroutines(bool endOfFrame)
    {
        coroutines.RemoveAll(c => c.done || c.owner.destroyed);
        foreach (Coroutine co in coroutines.ToArray())
            if (Ready(co, endOfFrame)) Step(co);
    }

    // ---- Invokes: on scaled time while the behaviour exists, also while it is disabled or its object inactive ----

    internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
    {
        invokes.Add(new Invocation { owner = owner, method = method, due = now + Math.Max(0f, delay), rate = rate });
    }

    static void RunInvokes()
    {
        foreach (Invocation inv in invokes.ToArray())
        {
            inv.over |= inv.owner.destroyed;
            if (inv.over || now + Slack < inv.due) continue;
            if (inv.rate > 0f) inv.due += inv.rate;
            else inv.over = true;
            if (!Send(inv.owner, inv.method))
                Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
        }
        invokes.RemoveAll(i => i.over);
    }
}
