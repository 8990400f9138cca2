/*
 * A popup that shows a contribution value and closes itself from its button.
 */
using UnityEngine;

public class UI_GuildSign : MonoBehaviour
{

    [SerializeField]
    private UILabel m_LabelContrible;

    public void Show(int contrible)
    {
        m_LabelContrible.SetTextEx(contrible.ToString());
        this.SetActiveEx(true);
    }

    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }
}
