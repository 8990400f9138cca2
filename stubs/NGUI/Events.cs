// Stand-in for the NGUI plug-in: event delegates, event listener, UICamera (with the host's click entry) and NGUITools.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    readonly Callback mCallback;

    public EventDelegate() { }
    public EventDelegate(Callback call) { mCallback = call; }

    public void Execute()
    {
        if (mCallback != null) { mCallback(); return; }
        if (target == null || string.IsNullOrEmpty(methodName)) return;
        // Only a parameterless method is found here; NGUI's EventDelegate can also call one that
        // takes parameters.
        target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(target, null);
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list != null) foreach (EventDelegate d in list.ToArray()) d.Execute();
    }

    public static void Add(List<EventDelegate> list, Callback callback) => list.Add(new EventDelegate(callback));
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    [NonSerialized] public VoidDelegate onClick, onDoubleClick;
    [NonSerialized] public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener l = go.GetComponent<UIEventListener>();
        return l != null ? l : go.AddComponent<UIEventListener>();
    }
}

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
    public delegate void BoolDelegate(GameObject go, bool state);

    public static BoolDelegate onPress;
    public static Action<GameObject> onClick, onDragStart, onDragEnd;
    public static Action<GameObject, Vector2> onDrag;
    public static RaycastHit lastHit;
    // what takes a tap that hits no widget (a tap on the 3D scene behind the interface)
    public static GameObject fallThrough;

    public Camera cachedCamera => GetComponent<Camera>();

    // The host's click: a press and release on go, then the click (UICamera.onClick, the object's
    // UIEventListener.onClick, then OnClick sent to its components: UIButton, UIToggle, scripts).
    public static void Click(GameObject go)
    {
        Press(go, true);
        Press(go, false);
        onClick?.Invoke(go);
        UIEventListener l = go.GetComponent<UIEventListener>();
        if (l != null) l.onClick?.Invoke(go);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    static void Press(GameObject go, bool pressed)
    {
        onPress?.Invoke(go, pressed);
        UIEventListener l = go.GetComponent<UIEventListener>();
        if (l != null) l.onPress?.Invoke(go, pressed);
        go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
    }
}

public static class NGUITools
{
    public static float soundVolume = 1f;

    /// <summary>
    /// Plays nothing here; NGUI plays the clip at soundVolume.
    /// </summary>
    public static void PlaySound(AudioClip clip) { }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent) { T c = t.GetComponent<T>(); if (c != null) return c; }
        return null;
    }

    /// <summary>
    /// Does nothing here; NGUI resizes the object's box collider to fit its widget.
    /// </summary>
    public static void UpdateWidgetCollider(GameObject go, bool considerInactive) { }
}
