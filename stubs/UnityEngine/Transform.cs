// Stand-in for Unity's engine (UnityEngine): Transform and RectTransform (hierarchy, local and world pose). Not Unity's code; written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine;

public enum Space
{
    World,
    Self
}

public class Transform : Component
{
    internal Transform parentT;
    internal List<Transform> children = new();

    internal Transform()
    {
    }

    public Vector3 localPosition { get; set; }
    public Quaternion localRotation { get; set; } = Quaternion.identity;
    public Vector3 localScale { get; set; } = Vector3.one;

    public Vector3 position
    {
        get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
        set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
    }

    public Quaternion rotation
    {
        get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
        set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
    }

    public Vector3 lossyScale
    {
        get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
    }

    public Vector3 right => rotation * Vector3.right;
    public Vector3 up => rotation * Vector3.up;
    public Vector3 forward => rotation * Vector3.forward;

    public Transform parent
    {
        get { return parentT; }
        set { SetParent(value, true); }
    }

    public Transform root
    {
        get
        {
            Transform t = this;
            while (t.parentT != null)
            {
                t = t.parentT;
            }
            return t;
        }
    }

    public int childCount => children.Count;

    /// <summary>
    /// An index out of range throws the list's ArgumentOutOfRangeException here; Unity throws a
    /// UnityException, "Transform child out of bounds".
    /// </summary>
    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform newParent, bool worldPositionStays = true)
    {
        if (ReferenceEquals(newParent, parentT))
        {
            return;
        }
        for (Transform t = newParent; t != null; t = t.parentT)
        {
            if (ReferenceEquals(t, this))
            {
                return;
            }
        }
        Vector3 worldPos = position;
        Quaternion worldRot = rotation;
        Vector3 worldScale = lossyScale;
        bool wasActive = go.activeInHierarchy;
        parentT?.children.Remove(this);
        parentT = newParent;
        newParent?.children.Add(this);
        if (worldPositionStays)
        {
            position = worldPos;
            rotation = worldRot;
            localScale = newParent == null ? worldScale : Divide(worldScale, newParent.lossyScale);
        }
        Host.HierarchyChanged(go, wasActive);
    }

    public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
    {
        if (relativeTo == Space.World)
        {
            rotation = Quaternion.Euler(eulers) * rotation;
        }
        else
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }
    }

    public Vector3 TransformPoint(Vector3 point)
    {
        Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, point);
        return parentT == null ? local : parentT.TransformPoint(local);
    }

    public Vector3 InverseTransformPoint(Vector3 point)
    {
        Vector3 local = parentT == null ? point : parentT.InverseTransformPoint(point);
        return Divide(Quaternion.Inverse(localRotation) * (local - localPosition), localScale);
    }

    // A child's name, or a path "a/b/c" below this transform; inactive children included.
    public Transform Find(string n)
    {
        Transform t = this;
        foreach (string part in n.Split('/'))
        {
            t = t.children.Find(c => c.go.name == part);
            if (t == null)
            {
                return null;
            }
        }
        return t;
    }

    public Transform FindChild(string n) => Find(n);

    private static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
}

public class RectTransform : Transform
{
    internal RectTransform()
    {
    }

    public Vector2 anchoredPosition { get; set; }
}
