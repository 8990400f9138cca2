/*
 * Hero head icon for an experience screen. It reuses HeroHeadIcon's setup, then clears the power
 * value, passes -1 to the stars, applies the given experience to the bar and adds a class badge
 * sprite. The badge is chosen from the hero's Type, which is looked up by role index in
 * PlayerData.
 */
using System;
using UnityEngine;

public class UI_MasterEatExpIcon : HeroHeadIcon
{
    [SerializeField]
    private UISprite _SpriteXi;

    public override void Init(int star, int level, int power, string headImage, JobLocationType logo, int RoleIndex, float Exp = -1)
    {
        // The base runs with its default experience; the Exp argument is applied separately
        // through SetExpBarEx below.
        base.Init(star, level, power, headImage, logo, RoleIndex);
        this.SetPowerValue(0);
        this.SetStarsValue(-1);

        this.SetExpBarEx(Exp);

        CHero hero = PlayerData.Instance.GetRoleAttribute(RoleIndex);
        if (hero == null)
        {
            // When no hero exists for RoleIndex, the head and bar are still set up, but the class
            // badge is not touched.
            return;
        }

        this.SetSpriteSeries(hero.Type);
    }

    private void SetSpriteSeries(int typeId)
    {
        // Each matched type sets one sprite name. A type with no matching case leaves _SpriteXi
        // showing whatever it showed before.
        switch (typeId)
        {
            case (int)JobPropertyEnum.JobPropertyEnum_Warrior:
                NGUIExtensions.SetSpriteEx(_SpriteXi, "zhanshixi", true);//战士
                break;
            case (int)JobPropertyEnum.JobPropertyEnum_Wizard:
                NGUIExtensions.SetSpriteEx(_SpriteXi, "fashixi", true);//法师
                break;
            case (int)JobPropertyEnum.JobPropertyEnum_MU:
                NGUIExtensions.SetSpriteEx(_SpriteXi, "mushixi", true);//牧师
                break;
            case (int)JobPropertyEnum.JobPropertyEnum_Dress:
                NGUIExtensions.SetSpriteEx(_SpriteXi, "shengqixi", true);//圣骑
                break;
            case (int)JobPropertyEnum.JobPropertyEnum_Theif:
                NGUIExtensions.SetSpriteEx(_SpriteXi, "daozeixi", true);//盗贼
                break;
            case (int)JobPropertyEnum.JobPropertyEnum_Shaman:
                NGUIExtensions.SetSpriteEx(_SpriteXi, "shushixi", true);//术士
                break;
            case (int)JobPropertyEnum.JobPropertyEnum_Hunter:
                NGUIExtensions.SetSpriteEx(_SpriteXi, "lierenxi", true);//猎人
                break;
            case (int)JobPropertyEnum.JobPropertyEnum_Warlock:
                NGUIExtensions.SetSpriteEx(_SpriteXi, "deluyixi", true);//德鲁伊
                break;
            case (int)JobPropertyEnum.JobPropertyEnum_Angle:
                NGUIExtensions.SetSpriteEx(_SpriteXi, "samanxi", true);//萨满
                break;
            case (int)JobPropertyEnum.JobPropertyEnum_Ship:
                NGUIExtensions.SetSpriteEx(_SpriteXi, "siqixi", true);//死骑
                break;
        }
    }

}
