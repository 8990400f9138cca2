/*
 * Shows one unit's experience gain on a result screen. PreInitRetinue or PreInitMaster runs first:
 * it records level, experience and index, and draws a greyed head with a static bar. Init or
 * InitMaster then reads the award of the current GlobalSet EctypeId and starts two coroutines. One
 * counts the "+N" label up, and the other fills the bar, raising the level on the way. The Init
 * methods depend on _LastLevel, _LastExp and _index set by that earlier PreInit call.
 */
using System.Collections;
using UnityEngine;

public class UI_BatterWinIcon : MonoBehaviour {

    /// <summary>
    /// Seconds for the bar fill; each level-up subtracts the time already spent, so all levels
    /// share this budget rather than restarting it.
    /// </summary>
    const float ScrowTime = 0.3f;


    #region Data

    [SerializeField]
    UISprite _SpriteEXP=null;

    [SerializeField]
    UILabel _LabelbatterEXP = null;

    [SerializeField]
    HeroHeadIcon _HeadIcon = null;

   /// <summary>
   /// Level, experience and index captured by PreInit; they are the starting point of the later
   /// fill animation.
   /// </summary>
   private int _LastLevel;
   private float _LastExp;
   private int _index;

   #endregion


    #region  初始化

   public void PreInitRetinue(int index,bool isDie= false)
   {
       var info = PlayerData.Instance.GetRetinueFromIndex(index);
       if (info == null)
           return;

       var LevelExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(info.Level);
       if (null == LevelExp)
           return;

       _HeadIcon.InitToGrey(info.Star, info.Level, 0, info.Head, JobLocationType.All,  index,isDie);
       _LastLevel = info.Level;
       _LastExp = info.Exp;
       _index = index;
       _LabelbatterEXP.SetTextEx("+0");
       // Bar shows the share of the level requirement already held, e.g. 30 of 100 gives 0.3;
       // Clamp01 keeps larger values at 1.
       _SpriteEXP.fillAmount = Mathf.Clamp01(info.Exp * 1.0f / LevelExp.RetinueExp);
   }

    public void PreInitMaster(bool isdie=false)
   {
       var info = PlayerData.Instance.CloneMasterEctype();
       if (info == null)
           return;

       var LevelExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(info.Level);
       if (null == LevelExp)
           return;
       _HeadIcon.InitToGrey(info.Star, info.Level, 0, info.Head, JobLocationType.All, 0,isdie);
       _LastLevel = info.Level;
       _LastExp = info.Exp;
       _index = 0;
       _LabelbatterEXP.SetTextEx("+0");
       _SpriteEXP.fillAmount = Mathf.Clamp01(info.Exp * 1.0f / LevelExp.MasterExp);
   }

    public void Init(int Times = 1)
    {
        var info = PlayerData.Instance.GetRetinueFromIndex(_index);
        if (info == null)
            return;

        var LevelExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(info.Level);
        if (null == LevelExp)
            return;

        _HeadIcon.Init(info.Star, info.Level, 0, info.Head, JobLocationType.All, _index);
        var Ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(CsharpSingleton<GlobalSet>.Instance.EctypeId);
        if (Ectype==null)
            return;

        // Label counts to 0 when the level is at or past GetLevelCount, otherwise to the award
        // times Times. Both coroutines are started on SceneCommon.Instance, so they belong to that
        // object rather than this icon.
        SceneCommon.Instance.StartCoroutine(TweeenNum(_LabelbatterEXP, 0, info.Level >= CsharpSingleton<DataLoad>.Instance.GetLevelCount() ? 0 : Ectype.roleExpAward * Times));
        SceneCommon.Instance.StartCoroutine(ScrowLevelUp(Ectype.roleExpAward * Times + _LastExp, _LastExp, _LastLevel, _index));
     }

    public void InitMaster(int Times=1)
    {
        var info = PlayerData.Instance.GetMasterEctype();
        if (info == null)
            return;
        var Ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(CsharpSingleton<GlobalSet>.Instance.EctypeId);
        if (Ectype == null)
            return;
        var exp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(PlayerData.Instance.Level);
        if (exp == null)
            return;
        _HeadIcon.Init(info.Star, info.Level, 0, info.Head, JobLocationType.All, 0);
        SceneCommon.Instance.StartCoroutine(TweeenNum(_LabelbatterEXP, 0, info.Level >= CsharpSingleton<DataLoad>.Instance.GetLevelCount()?0: Ectype.roleExpAward * Times));
        // Unlike Init, the index passed here comes from info.Index, and in ScrowLevelUp that index
        // picks the master or retinue requirement.
        SceneCommon.Instance.StartCoroutine(ScrowLevelUp(Ectype.roleExpAward * Times + _LastExp, _LastExp, _LastLevel, (int)info.Index));

    }

    IEnumerator ScrowLevelUp(float AddExp, float CurExp, int CurLevel, int index)
    {
        yield return null;

        var CurTime = 0f;

        var TotaleTime = ScrowTime;

        var LevelExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(CurLevel);

        if (null == LevelExp)
            yield break;
        
        // A negative index selects MasterExp, any other index RetinueExp.
        float LevelUpExp = (index >= 0) ? LevelExp.RetinueExp : LevelExp.MasterExp;

        while (CurTime <= TotaleTime)
        {
            // Gain is shown only up to the player's level: stop once CurLevel passes it, or
            // reaches it with a full bar.
            if (CurLevel > PlayerData.Instance.Level)
                break;
            if (CurLevel == PlayerData.Instance.Level && CurExp >= LevelUpExp)
                break;
            CurTime += Time.unscaledDeltaTime;
            // Lerp starts from the already advanced CurExp each frame, so the fill eases out;
            // clamping keeps it within the current level's requirement.
            CurExp = Mathf.Clamp(Mathf.Lerp(CurExp, AddExp, CurTime / TotaleTime), 0, LevelUpExp);
            // Example: _LastExp 30, award 120, requirement 100 gives AddExp 150; the bar fills to
            // 100, the level rises, AddExp drops to 50 and the next level fills from 0 toward 50.
            if (CurExp >= LevelUpExp && CurLevel < PlayerData.Instance.Level)
            {
                CurLevel++;
                CurExp = 0;
                AddExp -= LevelUpExp;
                TotaleTime -= CurTime;
                CurTime = 0;
                LevelExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(CurLevel);
                if (null == LevelExp)
                    break;
                LevelUpExp = (index >= 0) ? LevelExp.RetinueExp : LevelExp.MasterExp;
                SetlevleUp(index);
                // Unlock tips compare with _LastLevel, the level before the animation began.
                OnUpdateLevel(index, _LastLevel, CurLevel);
            }
            yield return null;
            // Fill is applied after the frame yield, from the experience computed in this step.
            SetSpriteEXP(_SpriteEXP, CurExp / LevelUpExp);

        }
    }

    void SetSpriteEXP(UISprite widget, float value)
    {
        if (null != widget)
        {
            widget.fillAmount = value;
        }
    }

    public void SetlevleUp(int index)
    {
        _HeadIcon.SetlevleUp();
    }


    #endregion

    void OnUpdateLevel(int index, int oldLevel, int newLevel)
    {
        var Attribute = PlayerData.Instance.GetRoleAttribute(index);
          if (Attribute == null)
            return;
        foreach (var item in Attribute.SkillDict)
        {
            // The skill keyed by TalentID4 never triggers a tip.
            if (item.Key == Attribute.TalentID4)
                continue;

            int SkillNeedLevel = CsharpSingleton<DataLoad>.Instance.GetSkillLearnLv(Attribute.ProIndex, item.Key);

            // Tip only for skills whose learn level lies above oldLevel and at or below newLevel.
            if (oldLevel < SkillNeedLevel && newLevel >= SkillNeedLevel)
            {
                SceneCommon.Instance.ShowUnlockTips(new UnlockData((int)Attribute.Profession, item.Key));
             }
        }
    }

    IEnumerator TweeenNum(UILabel _label, int from, int to)
    {
        if (null == _label)
            yield break;
        // Step is a hundredth of the distance, kept between 1 and 1000; e.g. 0 to 250 steps by 2,
        // 0 to 50 by 1.
        int interval = Mathf.Clamp(Mathf.Abs(to - from) / 100, 1, 1000);
        while (from < to)
        {
            from += interval;
            if (from > to)
                from = to;
            _label.SetTextEx("+" + from);
            // Unity resumes a coroutine that yields a plain value on the next frame, so the count
            // advances one step per frame.
            yield return 5;

        }
        // Sets the final text even when the loop never runs, e.g. a zero award shows "+0".
        _label.SetTextEx("+" + to);
    }
}
