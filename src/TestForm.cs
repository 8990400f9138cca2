/*
 * Sends the input field's text to the server as a GM command, and hides itself on close.
 */
using UnityEngine;

public class TestForm : MonoBehaviour
{
    [SerializeField]
    UIInput m_Input;

    public void OnEnter()
    {
        NetMsg.Instance.SendGMCmd(m_Input.value);
    }

    public void OnClose()
    {
        this.SetActiveEx(false);
    }
}
