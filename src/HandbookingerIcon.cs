/*
 * Drives one pet cell in the handbook race view: a head texture, a quality frame, win-rate and
 * award labels, a bet mark and a focus highlight. The four-argument Init fills the labels and the
 * mark, then calls InitStatic. InitStatic loads the pet from DataLoad by id and sets the head
 * texture and the frame from the pet's rank. The one-argument Init sets only the head and the
 * frame. Clicks are passed on through DelegateClick with the icon itself.
 */
using UnityEngine;


public class HandbookingerIcon : MonoBehaviour
{
    [SerializeField]
    private UITexture _SpriteHead;
    //英雄背景框
    [SerializeField]
    private UISprite _SpriteBack;
    [SerializeField]
    private UISprite _SpriteFocus;
    [SerializeField]
    private UILabel m_LabelRate;
    [SerializeField]
    private UILabel m_LabelAward;
    [SerializeField]
    private GameObject m_SpriteMark;

    public delegate void ClickHandler(HandbookingerIcon icon);
    public ClickHandler DelegateClick;

    /// <summary>
    /// Frame sprites for quality 1, 2 and 3, in that order.
    /// </summary>
    static string[] qualityImage = { "kuanglv", "kuanglan", "kuangzhi" };

    public void Init(int PetID, int winRate, int Award, int raceIndex)
    {
        // Integer division by 100, so a winRate of 1250 shows as "12%".
        m_LabelRate.SetTextEx((winRate / 100).ToString() + "%");
        m_LabelAward.SetTextEx(Award.ToString());
        // The mark shows only when this cell's race index equals today's bet index.
        m_SpriteMark.SetActiveEx(raceIndex == CsharpSingleton<HandbookingerData>.Instance.todayData.betMineIndex);
        InitStatic(PetID);
    }

    public void Init(int PetID)
    {
        InitStatic(PetID);
    }
    
    void Update()
    {
    }

    public void InitStatic(int PetId)
    {
        Pet data = CsharpSingleton<DataLoad>.Instance.GetPet(PetId);
        // An unknown pet id leaves the head and the frame as they were.
        if (data == null)
        {
            return;
        }
        _SpriteHead.SetActiveEx(true);
        _SpriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(data.Head));
        SetQuality((int)data.Rank);
    }

    public void Empty()
    {
        _SpriteHead.SetActiveEx(false);
        SetQuality(0);
    }

    public void SetQuality(int quality)
    {
        // Quality 1 to 3 maps to index 0 to 2. Any other value, including the 0 that Empty passes,
        // falls back to the first frame.
        if (quality <= qualityImage.Length && quality > 0)
        {
            _SpriteBack.SetSpriteEx(qualityImage[quality - 1]);
        }
        else
        {
            _SpriteBack.SetSpriteEx(qualityImage[0]);
        }
    }

    //ui事件
    public void OnClick()
    {
        if (DelegateClick != null)
        {
            DelegateClick(this);
        }
    }

    public void SetFocus(bool value)
    {
        _SpriteFocus.SetActiveEx(value);
    }

    public void SetMark(bool value)
    {
        m_SpriteMark.SetActiveEx(value);
    }
}
