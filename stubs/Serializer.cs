// Stand-in for the Unity engine's serializer, as far as AddComponent and Instantiate show it: not the engine;
// enough for the game's scripts to run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

static class Serializer
{
    const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    static bool IsEngineType(Type t) => t.Assembly == typeof(Object).Assembly;
    static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
    static bool Marked(MemberInfo m, Type attribute) => m.IsDefined(attribute, false);
    static bool HasSerializable(Type t) => Marked(t, typeof(SerializableAttribute)) && !(t.FullName ?? "").StartsWith("System.");

    // A [Serializable] class of the game's own, which the engine stores inline (and so never null).
    static bool IsPlainClass(Type t) =>
        t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && HasSerializable(t) && !typeof(Object).IsAssignableFrom(t);

    static bool IsSerializable(Type t, bool element = false)
    {
        if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
        if (t.IsValueType) return IsEngineType(t) || HasSerializable(t);
        if (t.IsArray) return !element && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), true);
        if (IsList(t)) return !element && IsSerializable(t.GetGenericArguments()[0], true);
        return IsPlainClass(t);
    }

    // What the engine serializes of what type t declares: public or [SerializeField] fields, not static,
    // readonly or [NonSerialized], of a type it can store.
    static IEnumerable<FieldInfo> ScriptFields(Type t) => t.GetFields(Declared).Where(f => !f.IsInitOnly
        && !Marked(f, typeof(NonSerializedAttribute)) && (f.IsPublic || Marked(f, typeof(SerializeField))) && IsSerializable(f.FieldType));

    static IEnumerable<FieldInfo> PlainFields(Type t)
    {
        for (; t != null && t != typeof(object); t = t.BaseType)
            foreach (FieldInfo f in ScriptFields(t)) yield return f;
    }

    // ---- AddComponent: the deserializer leaves empty strings, arrays, lists and plain objects where fields are null ----

    internal static void FillDefaults(Component c)
    {
        for (Type t = c.GetType(); !IsEngineType(t); t = t.BaseType)
            foreach (FieldInfo f in ScriptFields(t)) FillField(c, f);
    }

    static void FillField(object target, FieldInfo f)
    {
        object value = f.GetValue(target);
        if (value != null) FillInside(value);
        else if ((value = EmptyValue(f.FieldType)) != null) f.SetValue(target, value);
    }

    static object EmptyValue(Type t)
    {
        if (t == typeof(string)) return "";
        if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
        if (IsList(t)) return Activator.CreateInstance(t);
        if (!IsPlainClass(t)) return null;
        object o = Activator.CreateInstance(t, true);
        // Nested plain classes are filled here with no depth limit, unlike Unity, which stops
        // serializing them ten levels deep with a warning.
        FillInside(o);
        return o;
    }

    static void FillInside(object value)
    {
        Type t = value.GetType();
        if (value is IList list && (t.IsArray || IsList(t)))
        {
            Type element = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
            if (element != typeof(string) && !IsPlainClass(element)) return;
            for (int i = 0; i < list.Count; i++)
                if (list[i] == null) list[i] = EmptyValue(element);
                else FillInside(list[i]);
        }
        else if (IsPlainClass(t))
            foreach (FieldInfo f in PlainFields(t)) FillField(value, f);
    }

    // ---- Instantiate ----

    internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
    {
        if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
        GameObject source = original as GameObject ?? (original as Component)?.owner;
        // Objects that are neither a GameObject nor a component throw here, unlike Unity, which
        // can also instantiate other objects such as a ScriptableObject.
        if (source == null) throw new ArgumentException("Instantiate of " + original.GetType().Name + " is not supported here.");
        Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
        List<Component> sources = new List<Component>();
        GameObject root = CloneTree(source, null, map, sources);
        root.name = source.name + "(Clone)";
        foreach (Component from in sources) CopyComponent(from, (Component)map[from], map);
        if (position.HasValue) root.trs.position = position.Value;
        if (rotation.HasValue) root.trs.rotation = rotation.Value;
        // Built asleep, then woken whole inside this call, as the engine does.
        root.active = source.active;
        Engine.Refresh(root);
        return map[original];
    }

    static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
    {
        GameObject go = new GameObject(source.name) { active = parent != null && source.active, tag = source.tag };
        go.trs.localPosition = source.trs.localPosition;
        go.trs.localRotation = source.trs.localRotation;
        go.trs.localScale = source.trs.localScale;
        go.trs.Attach(parent);
        map[source] = go;
        map[source.trs] = go.trs;
        foreach (Component c in source.components)
        {
            if (c is Transform || c.destroyed) continue;
            Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
            copy.owner = go;
            go.components.Add(copy);
            map[c] = copy;
            sources.Add(c);
        }
        foreach (Transform child in source.trs.children) CloneTree(child.owner, go.trs, map, sources);
        return go;
    }

    // Engine components copy their state (all but [NonSerialized] fields); game scripts copy what the engine serializes.
    static void CopyComponent(Component from, Component to, Dictionary<Object, Object> map)
    {
        for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
        {
            IEnumerable<FieldInfo> fields = IsEngineType(t)
                ? t.GetFields(Declared).Where(f => !f.IsInitOnly && !Marked(f, typeof(NonSerializedAttribute)))
                : ScriptFields(t);
            foreach (FieldInfo f in fields) f.SetValue(to, Copy(f.GetValue(from), f.FieldType, map));
        }
    }

    // References into the original's hierarchy point at their clones; arrays, lists and plain objects are copied deep,
    // plain objects as their declared type, as the engine stores them.
    static object Copy(object value, Type declared, Dictionary<Object, Object> map)
    {
        // A struct is returned as it is, so an object reference inside a struct keeps pointing at
        // the original, unlike Unity, which points serialized references into the copied hierarchy
        // at their clones wherever they are stored.
        if (value == null || value is string || value.GetType().IsValueType) return value;
        if (value is Object o) return map.TryGetValue(o, out Object clone) ? clone : o;
        Type t = value.GetType();
        if (value is Array array)
        {
            Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
            for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), t.GetElementType(), map), i);
            return copy;
        }
        if (IsList(t))
        {
            IList copy = (IList)Activator.CreateInstance(t);
            foreach (object item in (IList)value) copy.Add(Copy(item, t.GetGenericArguments()[0], map));
            return copy;
        }
        if (value is IDictionary dictionary && t.IsGenericType)
        {
            IDictionary copy = (IDictionary)Activator.CreateInstance(t);
            foreach (DictionaryEntry e in dictionary) copy[e.Key] = Copy(e.Value, t.GetGenericArguments()[1], map);
            return copy;
        }
        if (IsPlainClass(declared)) t = declared;
        else if (!IsPlainClass(t)) return value;
        object plain = Activator.CreateInstance(t, true);
        foreach (FieldInfo f in PlainFields(t)) f.SetValue(plain, Copy(f.GetValue(value), f.FieldType, map));
        return plain;
    }
}
