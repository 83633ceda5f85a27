// Stand-in for the Unity engine's Transform: not the engine; enough for the game's scripts to run here.
// World values are composed through the parents; children are kept in order.
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// Keeps local position, rotation and scale, and builds world values by walking up parentT, so a
/// change to a parent moves every child. SetParent records the world values first, reattaches, then
/// writes them back, dividing scale by the new parent's lossyScale. A zero scale component gives 0
/// there instead of dividing.
/// </summary>
public class Transform : Component
{
    internal Transform parentT;
    internal readonly List<Transform> children = new List<Transform>();

    internal Transform() { }

    public Vector3 localPosition { get; set; }
    public Quaternion localRotation { get; set; } = Quaternion.identity;
    public Vector3 localScale { get; set; } = Vector3.one;

    public Vector3 position
    {
        get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
        set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
    }

    public Quaternion rotation
    {
        get => parentT == null ? localRotation : parentT.rotation * localRotation;
        set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
    }

    public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 up => rotation * Vector3.up;
    public Transform parent { get => parentT; set => SetParent(value, true); }
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    public void SetParent(Transform newParent) => SetParent(newParent, true);

    // Moves the object in the hierarchy too, so it wakes or goes to sleep with its new parent.
    public void SetParent(Transform newParent, bool worldPositionStays)
    {
        if (newParent != null && newParent.destroyed) newParent = null;
        if (ReferenceEquals(newParent, parentT)) return;
        Vector3 pos = position, scale = lossyScale;
        Quaternion rot = rotation;
        parentT?.children.Remove(this);
        Attach(newParent);
        if (worldPositionStays)
        {
            position = pos;
            rotation = rot;
            localScale = newParent == null ? scale : Divide(scale, newParent.lossyScale);
        }
        Engine.Refresh(owner);
    }

    internal void Attach(Transform newParent)
    {
        parentT = newParent;
        newParent?.children.Add(this);
    }

    public void LookAt(Vector3 worldPosition)
    {
        Vector3 direction = worldPosition - position;
        if (direction.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(direction, Vector3.up);
    }

    // In local space, as the engine's default.
    public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

    public Vector3 TransformPoint(Vector3 point)
    {
        Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
        return parentT == null ? inParent : parentT.TransformPoint(inParent);
    }

    public Vector3 InverseTransformPoint(Vector3 point)
    {
        Vector3 inParent = parentT == null ? point : parentT.InverseTransformPoint(point);
        return Divide(Quaternion.Inverse(localRotation) * (inParent - localPosition), localScale);
    }

    static Vector3 Divide(Vector3 a, Vector3 b) =>
        new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
}
