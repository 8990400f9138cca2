/*
 * Shows a VIP level as a badge: nothing for negative levels, a numbered sprite for levels below
 * 16, and a sprite named in the VIP table for higher levels.
 */
using UnityEngine;

public class UI_VIPIcon : MonoBehaviour 
{
    [SerializeField]
    private UISprite _sprBackground;
    [SerializeField]
    private UISprite _sprVipMore;
    [SerializeField]
    private UISprite _sprVipLess;
    [SerializeField]
    private UILabel _lblVipLess;
    [SerializeField]
    private Transform _transVipLess;

    public void Init(int vipLevel)
    {
        if(vipLevel < 0)
        {
            _sprBackground.SetActiveEx(false);
            _sprVipMore.SetActiveEx(false);
            _sprVipLess.SetActiveEx(false);
        }
        else if(vipLevel < 10)
        {
            _sprBackground.SetActiveEx(true);
            _sprVipMore.SetActiveEx(false);
            _sprVipLess.SetActiveEx(true);
            _lblVipLess.SetTextEx(vipLevel.ToString());
            _transVipLess.localPosition = new Vector3(5, 0, 0);
        }
        else if(vipLevel < 16)
        {
            _sprBackground.SetActiveEx(true);
            _sprVipMore.SetActiveEx(false);
            _sprVipLess.SetActiveEx(true);
            _lblVipLess.SetTextEx(vipLevel.ToString());
            _transVipLess.localPosition = Vector3.zero;
        }
        else
        {
            // From level 16 up, the badge uses the row's m_SuperVipName sprite at half scale. With
            // no row for the level, the icon is left unchanged.
            VIP vipData = CsharpSingleton<DataLoad>.Instance.GetVIP(vipLevel);
            if (vipData == null)
                return;

            _sprBackground.SetActiveEx(true);
            _sprVipLess.SetActiveEx(false);
            _sprVipMore.SetActiveEx(true);
            _sprVipMore.SetSpriteEx(vipData.m_SuperVipName, true);
            _sprVipMore.transform.localScale = 0.5f * Vector3.one;
        }
    }
}
