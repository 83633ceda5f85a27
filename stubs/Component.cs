// Stand-in for the Unity engine's Component, Behaviour, MonoBehaviour, coroutine yields and script attributes:
// not the engine; enough for the game's scripts to run here.
using System;
using System.Collections;

namespace UnityEngine;

public class Component : Object
{
    [NonSerialized] internal GameObject owner;

    public GameObject gameObject { get { Engine.Check(this); return owner; } }
    public Transform transform => gameObject.transform;
    /// <summary>
    /// Unlike gameObject, these members go straight to owner without the destroyed check, so in
    /// this stub a destroyed component still answers them, whereas Unity throws a
    /// MissingReferenceException.
    /// </summary>
    public override string name { get => owner.name; set => owner.name = value; }
    public string tag { get => owner.tag; set => owner.tag = value; }
    public bool CompareTag(string tag) => owner.CompareTag(tag);
    public T GetComponent<T>() => owner.GetComponent<T>();
    public T GetComponentInChildren<T>(bool includeInactive = false) => owner.GetComponentInChildren<T>(includeInactive);
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
    public T GetComponentInParent<T>(bool includeInactive = false) => owner.GetComponentInParent<T>(includeInactive);
}

public class Behaviour : Component
{
    bool isEnabled = true;

    public bool enabled
    {
        get => isEnabled;
        set
        {
            if (isEnabled == value) return;
            isEnabled = value;
            if (this is MonoBehaviour mb && mb.awoken) Engine.UpdateState(mb);
        }
    }
}

public class MonoBehaviour : Behaviour
{
    // Lifecycle bookkeeping: Awake sent; OnEnable sent with no OnDisable since; Start sent.
    [NonSerialized] internal bool awoken, live, started;

    public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
}

public class YieldInstruction { }

public sealed class WaitForSeconds : YieldInstruction
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public sealed class WaitForEndOfFrame : YieldInstruction { }

public sealed class Coroutine : YieldInstruction
{
    internal readonly MonoBehaviour owner;
    internal readonly IEnumerator routine;
    internal object waitingFor;
    internal int yieldFrame;
    internal double resumeAt;
    internal bool done;

    internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
}

[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute { }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute
{
    public readonly Type[] types;
    public RequireComponent(params Type[] types) { this.types = types; }
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class ExecuteInEditMode : Attribute { }
