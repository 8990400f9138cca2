/*
 * Grid cell that shows one privilege line with its row number.
 */
using UnityEngine;

public class UI_VIPPrivilegeIcon : MonoBehaviour
{
    [SerializeField]
    private UILabel         _LabelSerial;
    [SerializeField]
    private UILabel         _LabelContent;

    public void Init(int Serial, string text)
    {
        _LabelSerial.SetTextEx(Serial.ToString());
        _LabelContent.SetTextEx(text);
    }
}
