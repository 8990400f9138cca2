/*
 * Drives a hero portrait widget: one of the Init variants fills the level, power, star frame, head
 * texture, name and experience widgets, and the Set methods adjust each piece afterwards. Star
 * values 0 to 5 index the static m_StarFrame table for the frame and star sprites, and other
 * values hide the star group. SetGray greys the sprites and tints the labels. SetOnArray asks
 * PlayerData about the hero stored in m_Index. Clicks and presses go out through DelegateClick and
 * OnDelegatePress, and each handler receives this icon.
 */
using System;
using UnityEngine;

public class HeroHeadIcon : MonoBehaviour
{
    #region 成员
    public delegate void DelegateIcon(HeroHeadIcon icon);
    public delegate void OnpressHandler(bool Ispress, HeroHeadIcon icon);
	[SerializeField] private UILabel m_LabelLv = null;
    [SerializeField] private UILabel m_LabelPower = null;
    [SerializeField] private UISprite m_SpriteSelect = null;
	[SerializeField] private UISprite m_SpriteLogo = null;
    [SerializeField] private UISprite m_SpriteLogoZhu = null;
    [SerializeField] private GameObject m_ObjStar = null;
	[SerializeField] private UISprite m_SpriteStar = null;
    [SerializeField] private UITexture m_HeadImage = null;
	[SerializeField] private UILabel m_LabelStar = null;
	[SerializeField] private UILabel m_LabelName = null;

    [SerializeField] private GameObject _ExpBar = null;
    [SerializeField] private UISprite m_SpriteOnArrayMain = null;
    [SerializeField] private UISprite m_SpriteOnArrayArena = null;

    [SerializeField] private UISprite _SpriteExp = null;
    [SerializeField] private UILabel _LabelExpNum = null;

    [SerializeField] private GameObject _ExpEffect = null;
    [SerializeField] private UISprite _SpriteLevelUp=null;

    [SerializeField] private UISprite _SpriteStarSign = null;
    [SerializeField] private UISprite _SpriteFocus;

    [SerializeField] private GameObject m_KizunaMark;
    

    /// <summary>
    /// Rows are indexed by star level 0 to 5. Column 0 is the frame sprite for m_SpriteLogo and
    /// column 1 is the sprite for m_SpriteStar, so rows 0 and 1 share the same pair.
    /// </summary>
    private static string[,] m_StarFrame = new string[,]{{"kuangbai", "kuangbai_a"}, {"kuangbai", "kuangbai_a"},
															{"XYkuanglv", "kuanglv_a"}, {"YXkuanglan", "kuanglan_a"}, 
															{"XYkuangzhi", "kuangzhi_a"}, {"YXkuanghuang", "kuanghuang_a"}};

    /// <summary>
    /// Reads and writes the experience sprite's fill directly, without the 0 to 1 clamp that
    /// SetExpBarEx applies.
    /// </summary>
    public float EXPFillAmount 
    {
        set { _SpriteExp.fillAmount = value; }
        get { return _SpriteExp.fillAmount; }
    }
    //代理点击图标
    public DelegateIcon DelegateClick;
    /// <summary>
    /// 代理按下战友ICON
    /// </summary>
    public OnpressHandler OnDelegatePress;
    //武将的物理ID
    private int m_Index;
    #endregion

    #region 属性值

    public int Index
    {
        get { return m_Index; }
        set { m_Index = value; }
    }


    #endregion

    /// <summary>
    /// Fills level, power, stars and head image and hides the experience effect. The experience bar
    /// is touched only when Exp is 0 or more, so the default -1 leaves it as it was.
    /// </summary>
    public virtual void Init(int star, int level, int power, string headImage, JobLocationType logo, int RoleIndex,float Exp = -1f)
    {
        m_Index = RoleIndex;
        SetStarsValue(star);
        SetLevelValue(level.ToString());
        SetPowerValue(power);
        SetHeadImageValue(headImage);
        SetExpEffectEx(false);
        if (Exp >= 0)
        {
            SetExpBarEx(Exp);
        }
    }

    /// <summary>
    /// Variant that skips power, shows the kizuna mark when ShowEffect is true, and applies or
    /// clears grey through SetGray according to Isgray.
    /// </summary>
    public void KizunaInit(int star, int level, string headImage, int RoleIndex,bool ShowEffect,bool Isgray)
    {
        m_Index = RoleIndex;
        SetStarsValue(star);
        SetLevelValue(level.ToString());
        SetHeadImageValue(headImage);
        SetExpEffectEx(false);
        m_KizunaMark.SetActiveEx(ShowEffect);
        SetGray(Isgray);
    }

    /// <summary>
    /// Grey is applied only when IsToGray is true. Passing false does not undo grey left by an
    /// earlier SetGray(true) on a reused icon.
    /// </summary>
    public void InitToGrey(int star, int level, int power, string headImage, JobLocationType logo, int RoleIndex,bool IsToGray=false)
    {
        Init(star,level,power, headImage, logo,RoleIndex);
        if (IsToGray)
        {
            SetGray(true);
        }
    }
    /// <summary>
    /// Looks the job up in DataLoad and returns without changes if it is missing. Otherwise it
    /// shows name and stars, hides level and power, and restyles the name label at y -68 with a
    /// fixed brown color and no label effect.
    /// </summary>
    public void Init_Gacha(int jobId)
    {
        Job data = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        if (null == data)
        {
            return;
        }
        SetNameActive(true);
        SetLevelActive(false);
        SetPowerActive(false);
        SetStarActive(true);
        SetNamePos(new Vector3(0, -68, 0));
        SetNameColor(new Color(0.4862745f, 0.28627452f, 0));
        SetNameEffect(UILabel.Effect.None, Color.gray);
        SetHeadImageValue(data.Head);
        SetStarsValue(data.Star);
        SetNameValue(data.Name);
    }
    /// <summary>
    /// Same lookup as Init_Gacha, but shows only head and name and hides stars. The name label's
    /// position, color and effect are left unchanged.
    /// </summary>
    public void Init(int jobId)
    {
        Job data = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        if (null == data)
        {
            return;
        }
        SetNameActive(true);
        SetLevelActive(false);
        SetPowerActive(false);
        SetStarActive(false);
        SetHeadImageValue(data.Head);
        SetNameValue(data.Name);
    }

    /// <summary>
    /// Forwards press and release to OnDelegatePress along with this icon. With no handler attached
    /// the press is ignored.
    /// </summary>
    private void OnPress(bool isPress)
    {
        if (OnDelegatePress != null)
            OnDelegatePress(isPress, this);
    }

    public void SetExpEffectEx(bool value)
    {
        _ExpEffect.SetActiveEx(value);
    }

    public void ActiveEXPBarEx(bool value)
    {
         _ExpBar.SetActiveEx(true);
    }
    /// <summary>
    /// Clamp01 keeps the fill in range, e.g. 1.4 becomes 1 and -0.2 becomes 0.
    /// </summary>
    public void SetExpBarEx(float value)
    {
        _SpriteExp.fillAmount = Mathf.Clamp01(value);
    }

    /// <summary>
    /// Shows the count as, for example, x5 for Num 5, and restarts the label's tweens so the number
    /// animates on every call.
    /// </summary>
    public void SetExpNumEx(int Num)
    {
        _LabelExpNum.SetActiveEx(true);
        _LabelExpNum.SetTextEx("x" + Num.ToString());
        PlayUITweeen(_LabelExpNum.transform);
    }

    /// <summary>
    /// 经验条微调
    /// </summary>
    public void SetExpLevelPos()
    {
        if (null == m_LabelLv || null == _SpriteExp)
            return;
        // Moves the level label under the experience sprite's transform, then sets its local
        // position to a small downward offset inside it.
        m_LabelLv.transform.InitParentAndTransform(_SpriteExp.transform);
        m_LabelLv.transform.localPosition = new Vector3(0, -2.64f, 0);
    }

    public void SetlevleUp()
    {
        // Each call clones the level-up sprite at its current world position and rotation, places
        // the clone under the same parent and shows it, so repeated calls create several
        // instances.
        UISprite sprite = Instantiate(_SpriteLevelUp, _SpriteLevelUp.transform.position, _SpriteLevelUp.transform.rotation) as UISprite;
        sprite.transform.parent = this._SpriteLevelUp.transform.parent;
        // Setting transform.parent keeps the world scale, so the local scale is reset to one
        // afterwards.
        sprite.transform.localScale = Vector3.one;
        sprite.SetActiveEx(true);
    }

    /// <summary>
    /// 设置等级
    /// </summary>
	public void SetLevelValue(string lv)
	{
        // The NGUI color tag tints only the lv prefix, and [-] restores the label color before the
        // number, so input 12 reads lv12.
        m_LabelLv.SetTextEx("[f7c411]lv[-]" + lv);
    }
    /// <summary>
    /// 设置战力
    /// </summary>
    public void SetPowerValue(int value)
    {
        string power = value.ToString();
        // The power label shows only for values of 0 or more, so a negative power hides it while
        // its text is still updated.
        SetPowerActive(value >= 0 && StringHelper.Valid(power));
        m_LabelPower.SetTextEx(power);
    }
    /// <summary>
    /// 设置星级
    /// </summary>
    public void SetStarsValue( int star)
    {
        // Only 0 to 5 fit the six rows of m_StarFrame. Any other value hides the star group and
        // leaves the sprites and star label unchanged.
        if (star < 0 || star >= 6)
        {
            SetStarActive(false);
            return;
        }
        m_LabelStar.SetTextEx(star.ToString());
        // When the logo currently shows the zhu sprite, the logo is kept and only the star sprite
        // is set to a fixed name. Otherwise both sprites come from the row for this star, e.g.
        // star 3 uses row 3.
        if ("zhu" == m_SpriteLogo.spriteName)
        {
            m_SpriteStar.SetSpriteEx("kuanghuang_a",false);
        }
        else
        {
            m_SpriteLogo.SetSpriteEx(m_StarFrame[star, 0],false);
            m_SpriteStar.SetSpriteEx(m_StarFrame[star, 1],false );
        }
    }
    /// <summary>
    /// 设置名字
    /// </summary>
    public void SetNameValue(string name)
    {
		m_LabelName.SetTextEx(name);
    }
    /// <summary>
    /// 设置头像
    /// </summary>
	public void SetHeadImageValue(string image)
	{
        m_HeadImage.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(image),true);
    }
    /// <summary>
    /// 等级Active
    /// </summary>
    public void SetLevelActive(bool value)
    {
		m_LabelLv.SetActiveEx(value);
    }
    /// <summary>
    /// 战力Active
    /// </summary>
    public void SetPowerActive(bool value)
    {
        m_LabelPower.SetActiveEx(value);
    }
    /// <summary>
    /// 星级Active
    /// </summary>
    public void SetStarActive(bool value)
    {
        m_ObjStar.SetActiveEx(value);
    }
    /// <summary>
    /// 名字Active
    /// </summary>
    public void SetNameActive(bool value)
    {
        m_LabelName.SetActiveEx(value);
    }
    /// <summary>
    /// 名字颜色
    /// </summary>
    public void SetNameColor(Color color)
    {
        m_LabelName.SetColorEx(color);
    }
    /// <summary>
    /// 名字特效
    /// </summary>
    public void SetNameEffect(UILabel.Effect effect, Color color)
    {
        if (null == m_LabelName)
            return;

        m_LabelName.effectStyle = effect;
        m_LabelName.effectColor = color;
    }

    /// <summary>
    /// 名字调整位置
    /// </summary>
    public void SetNamePos(Vector3 pos)
    {
        m_LabelName.transform.SetLocalPos(pos);
    }
	/// <summary>
	/// 点击选中显示头像
	/// </summary>
	/// <param name="value"></param>
    public void Select(bool value)
    {
        // Unity's overloaded equality treats a destroyed component as null, so this returns early
        // once the icon has been destroyed.
        if (null == this)
            return;

        m_SpriteSelect.SetActiveEx( value);
    }
    /// <summary>
    /// 设置是否上阵
    /// </summary>
    public void SetOnArray(bool value)
    {
        if (null == this)
            return;
        // Both markers first take the given value, so false hides both. When the value is true,
        // each marker is then narrowed by IsOnArray for m_Index, with 1 for the main marker and 2
        // for the arena marker.
        m_SpriteOnArrayMain.SetActiveEx(value);
        m_SpriteOnArrayArena.SetActiveEx(value);
        if (value == true)
        {
            bool isOnMain = PlayerData.Instance.IsOnArray(m_Index, 1);
            bool isOnArena = PlayerData.Instance.IsOnArray(m_Index, 2);
            m_SpriteOnArrayMain.SetActiveEx(isOnMain);
            m_SpriteOnArrayArena.SetActiveEx(isOnArena);
        }
    }
    public void SetForcus(bool value)
    {
        if (null == this)
            return;
        _SpriteFocus.SetActiveEx(value);
    }


    /// <summary>
    /// 扩展显示角标
    /// </summary>
    public void ShowTag(bool star, bool lv, bool power)
    {
        SetStarActive(star);
        SetLevelActive(lv);
        SetPowerActive(power);
    }

    /// <summary>
    /// Greys the head texture and the star, logo and sign sprites. The star, level and power labels
    /// are tinted light grey when Value is true and set back to white when it is false.
    /// </summary>
    public void SetGray(bool Value)
    {
        SetHeadImageToGray(Value);
        m_SpriteStar.ToGray(Value);
        m_SpriteLogo.ToGray(Value);
        m_SpriteLogoZhu.ToGray(Value);
        _SpriteStarSign.ToGray(Value);
        Color cl = Value ? new Color(0.9066667f, 0.9066667f, 0.9066667f, 1f):Color.white;
        m_LabelStar.SetColorEx(cl);
        m_LabelLv.SetColorEx(cl);
        m_LabelPower.SetColorEx(cl);

    }
    public void SetHeadImageToGray(bool Value)
    {
        m_HeadImage.ToGray(Value);
    }


    /// <summary>
    /// 点击
    /// </summary>
    public void OnButtonClick()
    {
        if (DelegateClick != null)
            DelegateClick(this);
    }
    public void PlayUITweeen(Transform trans)
    {
        // Every tweener on the transform is rewound to factor 0 before PlayForward, so calling
        // again restarts the animation from the beginning instead of continuing it.
        UITweener[] arrTweeen = trans.GetComponents<UITweener>();
        foreach (UITweener tween in arrTweeen)
        {
            if (null == tween)
                continue;
            tween.tweenFactor = 0;
            tween.PlayForward();
        }
    }
}
