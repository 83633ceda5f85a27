// Stand-in for the Unity engine's Object and GameObject: not the engine; enough for the game's scripts to run here.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Object
{
    static int lastId;
    internal readonly int id = ++lastId;
    internal bool destroyed, dying;
    string objectName = "";

    /// <summary>
    /// The name stays readable after the object is destroyed here, unlike Unity, which throws when
    /// a destroyed object is accessed.
    /// </summary>
    public virtual string name { get => objectName; set => objectName = value ?? ""; }

    // A destroyed object equals null, as the engine's does; two live objects are equal only if they are the same.
    static bool Same(Object a, Object b)
    {
        if ((object)a == null) return (object)b == null || b.destroyed;
        if ((object)b == null) return a.destroyed;
        return ReferenceEquals(a, b);
    }

    public static bool operator ==(Object a, Object b) => Same(a, b);
    public static bool operator !=(Object a, Object b) => !Same(a, b);
    public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
    public override bool Equals(object other) => (other == null || other is Object) && Same(this, (Object)other);
    public override int GetHashCode() => id;

    public static Object Instantiate(Object original) => Serializer.Clone(original, null, null);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Serializer.Clone(original, position, rotation);
    public static T Instantiate<T>(T original) where T : Object => (T)Serializer.Clone(original, null, null);
    public static void Destroy(Object obj) => Engine.DestroyLater(obj);
    public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
    public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

    // The first on an active object; behaviours count whether enabled or not.
    public static Object FindObjectOfType(Type type)
    {
        foreach (GameObject go in Engine.objects)
            if (!go.destroyed && go.activeInHierarchy)
                foreach (Object o in go.AndComponents())
                    if (type.IsInstanceOfType(o)) return o;
        return null;
    }

    public static T[] FindObjectsOfType<T>() where T : Object
    {
        List<T> found = new List<T>();
        foreach (GameObject go in Engine.objects)
            if (!go.destroyed && go.activeInHierarchy)
                foreach (Object o in go.AndComponents())
                    if (o is T t) found.Add(t);
        return found.ToArray();
    }
}

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal readonly Transform trs = new Transform();
    internal bool active = true;
    string tagName = "Untagged";

    // Active, at the root of the scene.
    public GameObject(string name)
    {
        this.name = name;
        trs.owner = this;
        components.Add(trs);
        Engine.objects.Add(this);
    }

    internal IEnumerable<Object> AndComponents()
    {
        yield return this;
        foreach (Component c in components) yield return c;
    }

    public Transform transform { get { Engine.Check(this); return trs; } }
    /// <summary>
    /// Any tag string is stored here, and null becomes Untagged, unlike Unity, which throws for a
    /// tag not defined in the project; CompareTag likewise only compares strings.
    /// </summary>
    public string tag { get => tagName; set => tagName = value ?? "Untagged"; }
    public bool CompareTag(string tag) => tagName == tag;
    public bool activeSelf => active;
    public bool activeInHierarchy => active && !destroyed && (trs.parentT == null || trs.parentT.owner.activeInHierarchy);

    public void SetActive(bool value)
    {
        if (active == value || destroyed) return;
        active = value;
        Engine.Refresh(this);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    // Adds what [RequireComponent] asks for first; a behaviour on an active object wakes at once.
    public Component AddComponent(Type type)
    {
        if (type == typeof(Transform)) return trs;
        foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            foreach (Type needed in require.types)
                if (GetComponent(needed) == null) AddComponent(needed);
        Component c = (Component)Activator.CreateInstance(type, true);
        c.owner = this;
        components.Add(c);
        Serializer.FillDefaults(c);
        if (c is MonoBehaviour mb && activeInHierarchy) Engine.UpdateState(mb);
        return c;
    }

    public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
    public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

    public T GetComponentInChildren<T>(bool includeInactive = false)
    {
        List<T> found = new List<T>();
        Collect(trs, includeInactive, found, true);
        return found.Count > 0 ? found[0] : default(T);
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        List<T> found = new List<T>();
        Collect(trs, includeInactive, found, false);
        return found.ToArray();
    }

    // Self first, then the children depth-first; inactive objects (so their subtrees) are skipped unless asked for.
    static bool Collect<T>(Transform t, bool includeInactive, List<T> found, bool firstOnly)
    {
        if (!includeInactive && !t.owner.activeInHierarchy) return false;
        foreach (Component c in t.owner.components)
            if (c is T match)
            {
                found.Add(match);
                if (firstOnly) return true;
            }
        foreach (Transform child in t.children)
            if (Collect(child, includeInactive, found, firstOnly)) return true;
        return false;
    }

    public T GetComponentInParent<T>(bool includeInactive = false)
    {
        for (Transform t = trs; t != null; t = t.parentT)
            if (includeInactive || t.owner.activeInHierarchy)
                if (t.owner.GetComponent(typeof(T)) is T c) return c;
        return default(T);
    }

    // An active object with that name.
    public static GameObject Find(string name) => Engine.objects.Find(go => !go.destroyed && go.name == name && go.activeInHierarchy);
}

public class MissingReferenceException : Exception
{
    public MissingReferenceException(string message) : base(message) { }
}
