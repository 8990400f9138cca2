/*
 * Registry of UI forms keyed by UIFlag. OpenUI loads the same-named scene additively when no form
 * is registered, then shows the form and moves it to the end of the shown list, whose last entry
 * is the topmost form. OpenUI is a coroutine, so a caller has to run it. CloseUI destroys the form
 * and drops its registration, so the next open loads the scene again. OnOpenUI and OnCloseUI
 * notify listeners after each change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIManager : CsharpSingleton<UIManager>
{
    public delegate void DelegateOpenUI(UIForm ui);
    public delegate void DelegateCloseUI(UIFlag flag);

    public event DelegateOpenUI OnOpenUI;
    public event DelegateCloseUI OnCloseUI;

    private Dictionary<UIFlag, UIForm> m_Forms = new Dictionary<UIFlag, UIForm>();
    private List<UIForm> m_Shown = new List<UIForm>();

    public void RegisterUI(UIFlag flag, UIForm form)
    {
        // Overwrites by key: a second form for the same flag replaces the first without destroying
        // it.
        m_Forms[flag] = form;
    }

    public IEnumerator OpenUI(UIFlag flag, DelegateOpenUI callback)
    {
        // The cast selects the exData overload; a bare null would select this overload again,
        // because the delegate type is the more specific match.
        yield return OpenUI(flag, (object)null);
        UIForm form;
        // If the scene never registered a form, the callback is skipped.
        if (callback != null && m_Forms.TryGetValue(flag, out form))
        {
            callback(form);
        }
    }

    // The UI scene is named after the flag; its form registers itself on Awake.
    public IEnumerator OpenUI(UIFlag flag, object exData = null)
    {
        UIForm form;
        if (!m_Forms.TryGetValue(flag, out form) || form == null)
        {
            yield return Application.LoadLevelAdditiveAsync(flag.ToString());
            // If the form is still missing after the load, the open ends without showing anything
            // or raising an event.
            if (!m_Forms.TryGetValue(flag, out form) || form == null)
            {
                yield break;
            }
        }
        form.gameObject.SetActive(true);
        // Remove followed by Add moves a form that is already shown to the end, so reopening it
        // makes it topmost without a duplicate entry.
        m_Shown.Remove(form);
        m_Shown.Add(form);
        form.OnShowForm(exData);
        if (OnOpenUI != null)
        {
            OnOpenUI(form);
        }
    }

    public void CloseUI(UIFlag flag)
    {
        UIForm form;
        // Only forms in the shown list are closed; a form that is registered but not shown is left
        // alone.
        if (!m_Forms.TryGetValue(flag, out form) || form == null || !m_Shown.Remove(form))
        {
            return;
        }
        m_Forms.Remove(flag);
        Object.Destroy(form.gameObject);
        if (OnCloseUI != null)
        {
            OnCloseUI(flag);
        }
    }

    // A form its scene took down (a scene change) is no longer shown.
    public UIForm GetShowUIFrom()
    {
        // Destroyed Unity objects compare equal to null, so forms lost with their scene are
        // dropped before the last one is picked.
        m_Shown.RemoveAll(f => f == null);
        return m_Shown.Count > 0 ? m_Shown[m_Shown.Count - 1] : null;
    }
}
