/*
 * Holds an integer value and a text string, each settable through its own constructor.
 */
using UnityEngine;

/// <summary>
/// 按钮类型
/// </summary>

public class ButtonParam : MonoBehaviour
{
    public int Value;
    public string Text;

    public ButtonParam() { }

    public ButtonParam(int value)
    {
        Value = value;
    }

    public ButtonParam(string text)
    {
        Text = text;
    }
}
