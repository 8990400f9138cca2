/*
 * Extension methods for Unity objects: guarded activation and enabling, add-if-missing components,
 * transform position and scale shortcuts, child lookups and material colour. The Ex setters accept
 * null and return quietly, while GetOrAddComponent, the position and scale shortcuts and the child
 * searches expect non-null arguments. The Real setters call SetActive every time, even when the
 * state already matches.
 */
using UnityEngine;

/// <summary>
/// Shorthand the scripts call on objects and components: each setter changes state only when the
/// value differs.
/// </summary>
public static class MTExtensions
{
    public static void SetActiveEx(this GameObject go, bool value)
    {
        // Unity's null check also treats a destroyed object as null, so it is skipped; activeSelf
        // ignores parents, so an object inactive only through a parent still counts as active
        // here.
        if (go != null && go.activeSelf != value)
        {
            go.SetActive(value);
        }
    }

    public static void SetActiveEx(this Component component, bool value)
    {
        if (component != null)
        {
            component.gameObject.SetActiveEx(value);
        }
    }

    public static void SetParentActiveEx(this Component component, bool value)
    {
        // A root object has no parent, so nothing changes.
        if (component != null && component.transform.parent != null)
        {
            component.transform.parent.gameObject.SetActiveEx(value);
        }
    }

    public static void SetParentActiveEx(this GameObject go, bool value)
    {
        if (go != null)
        {
            // Goes through the Transform overload, so it acts on the parent of go, not on go
            // itself.
            go.transform.SetParentActiveEx(value);
        }
    }

    public static void SetEnableEx(this Behaviour behaviour, bool value)
    {
        if (behaviour != null && behaviour.enabled != value)
        {
            behaviour.enabled = value;
        }
    }

    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        // Adds only when GetComponent finds none, so a second call returns the same component.
        return component != null ? component : go.AddComponent<T>();
    }

    public static T GetOrAddComponent<T>(this Component component) where T : Component
    {
        return component.gameObject.GetOrAddComponent<T>();
    }

    public static void SetLocalPos(this Transform transform, Vector3 pos)
    {
        transform.localPosition = pos;
    }

    public static void SetLocalPos(this GameObject go, Vector3 pos)
    {
        go.transform.localPosition = pos;
    }

    public static float GetLocalScaleX(this Transform transform)
    {
        return transform.localScale.x;
    }

    public static void SetLocalScale(this Transform transform, float scale)
    {
        // Uniform scale: 2 becomes (2, 2, 2).
        transform.localScale = Vector3.one * scale;
    }

    public static void SetLocalScale(this Transform transform, Vector3 scale)
    {
        transform.localScale = scale;
    }

    public static Transform[] GetSelfChildren(this Transform transform)
    {
        // Direct children only, in sibling order.
        Transform[] children = new Transform[transform.childCount];
        for (int i = 0; i < children.Length; i++)
        {
            children[i] = transform.GetChild(i);
        }
        return children;
    }

    // depth-first search of the whole subtree
    public static Transform GetAllChild(this Transform transform, string name)
    {
        // Iterating a Transform yields its direct children; each child is checked before its own
        // subtree, so the first match in sibling-then-depth order wins, not the shallowest, and
        // the transform itself is never matched.
        foreach (Transform child in transform)
        {
            Transform found = child.name == name ? child : child.GetAllChild(name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    // breadth-first search: of several children of that name, the one nearest the root
    public static Transform GetBestAllChild(this Transform transform, string name)
    {
        var queue = new System.Collections.Generic.Queue<Transform>();
        queue.Enqueue(transform);
        while (queue.Count > 0)
        {
            // The root is never matched; all children of a dequeued node are checked by name
            // before any deeper node, so the match has the smallest depth, with ties going to the
            // earliest in sibling and queue order.
            foreach (Transform child in queue.Dequeue())
            {
                if (child.name == name)
                {
                    return child;
                }
                queue.Enqueue(child);
            }
        }
        return null;
    }

    public static Transform[] GetAllChildren(this Transform transform)
    {
        // includeInactive true also returns children of inactive objects; the root itself is
        // filtered out of the result.
        return System.Array.FindAll(transform.GetComponentsInChildren<Transform>(true), t => t != transform);
    }

    public static GameObject[] GetAllChildren(this GameObject go)
    {
        return System.Array.ConvertAll(go.transform.GetAllChildren(), t => t.gameObject);
    }

    public static Color GetMainColor(this Material material)
    {
        // material.color is the main colour property of the material's shader.
        return material.color;
    }

    public static void SetMainColor(this Material material, Color color)
    {
        material.color = color;
    }

    public static void SetActiveExReal(this GameObject go, bool value)
    {
        if (go != null)
        {
            go.SetActive(value);
        }
    }

    public static void SetActiveExReal(this Component component, bool value)
    {
        if (component != null)
        {
            component.gameObject.SetActive(value);
        }
    }
}
