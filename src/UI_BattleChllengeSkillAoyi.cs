/*
 * Drives the aoyi slot of the challenge skill bar as a small state machine whose visual states are
 * applied through SetState. EnableAoyi and DisableAoyi set or clear a ready flag. Update
 * re-derives the state every frame from learned status, role restriction and that flag, unless the
 * slot is paused, disabled or ended by Epilogue. A click reaches the base handler only while the
 * flag is set, and then clears it. Each SetState case sets the highlight effect, button
 * clickability, veil and gray together.
 */
using UnityEngine;

public class UI_BattleChllengeSkillAoyi : UI_BattleChallengeSkill
{
    // 奥义槽的状态, 包括 上光效、暗光效、为学习 三种状态
    [SerializeField]
    private GameObject _GameObjectEffect = null;
    [SerializeField]
    private UIButton _BtnSkill;
    private bool _IsEnableAoyi = false;
    private bool IsDie = false;


    public override void Init(PSBattleRole role, int skillId, int level, float SkillCd, bool IsChangeJob = false)
    {
        // IsChangeJob is not passed on; the base call always receives false.
        base.Init(role, skillId, level, SkillCd, false);
             if(IsLearned()) //判断是否学了
                   {
                     // Without a job change a learned slot starts gray; with one it shows the
                     // ready highlight if the flag was already set before this Init.
                     if(IsChangeJob)
                           {
                              if(_IsEnableAoyi) //判断高光值是不是到了
                                     {
                                       SetState(enumStates.ShowLightEffect); //上高光光效
                                     }
                                  else
                                      {
                                        SetState(enumStates.ShowLight);   //计数光效 
                                      }
                             }
                  else
                           {
                               SetState(enumStates.ShowGray); // 小图标 置灰
                           }
            }
        else
        {
            SetState(enumStates.UnLearned);
        
        } 
    }




    private void SetIconClickEnable(bool value) //关闭 小图标 点击开关
    {
        _BtnSkill.isEnabled  = value; }

    public override void EnableAoyi()     //开启 显示闪光动画
    {
        _IsEnableAoyi = true;
        SetState(enumStates.ShowLightEffect);


    }
    
    protected override void Update()
    {
        base.Update();

        // These early returns keep whatever state was set last, so the gray set by
        // DisableChallengeSkill or the None set by Epilogue is not overwritten by the checks
        // below.
        if (_isPaused)
        {
            return;
        }

        if (_isDisable)
        {
            return;
        }

        if (IsDie)
        {
            return;
        }

             // Order matters: a restricted role shows the lit but unclickable state even when the
             // aoyi is ready.
             if (!IsLearned())
              {
                SetState(enumStates.UnLearned);
              }
        else if (IsRoleRestricted())
              {
                SetState(enumStates.ShowLight);
              }
        else if(_IsEnableAoyi)
               {
                SetState(enumStates.ShowLightEffect);
               }
        else
              {
                SetState(enumStates.ShowLight);
               }
    }


    public override void DisableAoyi()      //关闭 显示闪光动画
    {
        _IsEnableAoyi = false;
        SetState(enumStates.ShowLight);//小图标 暗光状态
    }

    public override void DisableChallengeSkill()  //不能使用 挑战技能
    {
           
        base.DisableChallengeSkill();
        SetState(enumStates.ShowGray); // 小图标 置灰
    }

    public override void EnableChallengeSkill() // 可以使用挑战技能
    {
        base.EnableChallengeSkill();
        if(IsLearned())  //是否学习
            {
               if(_IsEnableAoyi)  //是否可以释放
                    {
                      SetState(enumStates.ShowLightEffect); //高光光效
                    }
                else
                    {
                      SetState(enumStates.ShowLight); //技能变亮
                     }

             }
        else
             {
               SetState(enumStates.UnLearned);   //本能技置空
              }
    }

    public override void OnIconClick()
    {
               // Clicks while not ready are dropped; a successful click consumes the flag, so the
               // slot falls back to ShowLight until EnableAoyi runs again.
               if (!_IsEnableAoyi)//奥义是否可以使用
               {
                   return;
               }
  
               base.OnIconClick();
               DisableAoyi();
    }

    public override void Epilogue()
    {
        base.Epilogue();
        SetState(enumStates.None);
        // Set after None so Update returns early from now on and the slot stays in None.
        IsDie = true;
    }

    public override void SetState(enumStates state)
    {

     // Unlisted states return without changes, and CD also leaves the current visuals as they are.
     switch(state)
        {
            default:
                return;

            case enumStates.None:
              _GameObjectEffect.SetActiveEx(false); //关闭 高光特效
              SetIconClickEnable(false);  //关闭 挑战技能 点击
              SetIconVeilsActive(true);  //开启 挑战技能 遮罩
              return;

            case enumStates.ShowGray:  //小图标 置灰
               _GameObjectEffect.SetActiveEx(false); //关闭 高光特效
               SetIconClickEnable(false); //关闭 挑战技能 点击
               SetIconVeilsActive(true); //开启 挑战技能 遮罩
               // ShowGray and UnLearned differ only in the value passed to SetIconGray.
               SetIconGray(false); //关闭挑战技能 置灰
               return;

            case enumStates.UnLearned:
               _GameObjectEffect.SetActiveEx(false);  //关闭 高光特效
               SetIconClickEnable(false); //关闭 挑战技能 点击
               SetIconVeilsActive(true); //开启 挑战技能 遮罩
               SetIconGray(true); //小图标置灰
               return;

            case enumStates.ShowLight:
               _GameObjectEffect.SetActiveEx(false); //关闭 高光特效
               SetIconClickEnable(false); // 关闭 挑战技能 点击
               SetIconVeilsActive(false); //关闭 挑战技能 遮罩
                SetIconGray(false); //打开挑战技能
               return;

            case enumStates.ShowLightEffect:
               // ShowLightEffect is the only state that makes the button clickable.
               _GameObjectEffect.SetActiveEx(true); //开启 高光特效
               SetIconClickEnable(true);  //开启 挑战技能 点击
               SetIconVeilsActive(false); //关闭 挑战技能贴图
               SetIconGray(false); //恢复挑战技能
               return;

            case enumStates.CD:
    
               return;
        }
    }
}
