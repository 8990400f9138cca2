/*
 * Shows the world boss's pray buffs. On enable it fills one icon per entry in
 * SiegeData.PrayBuffArry with that buff's pray count, redraws on the boss refresh event, and
 * flashes an effect with a sound when a prayer succeeds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_SiegeParySkill : MonoBehaviour
{
    private const int PrayLenth = 3;
    [SerializeField]
    private List<UI_PraySkillIcon> _PraySkillIcons = new List<UI_PraySkillIcon>();
    [SerializeField]
    private GameObject _EffectPraySuc;
    private void OnEnable()
    {
        CsharpSingleton<SiegeData>.Instance.DelegateWorldBossRefresh += new SiegeData.VoidHandler(this.OnRefresh);
        CsharpSingleton<SiegeData>.Instance.DelagatePraySkill += new SiegeData.IntHandler(this.OnPraySuc);
        Init();
    }
    private void OnDisable()
    {
        CsharpSingleton<SiegeData>.Instance.DelegateWorldBossRefresh -= new SiegeData.VoidHandler(this.OnRefresh);
        CsharpSingleton<SiegeData>.Instance.DelagatePraySkill -= new SiegeData.IntHandler(this.OnPraySuc);
    }
    public void Init()
    {
        _EffectPraySuc.SetActiveEx(false);
        // A buff without PrayData counts zero; array entries beyond the icon list are skipped, and
        // extra icons keep their old values.
        for (int i = 0; i < CsharpSingleton<SiegeData>.Instance.PrayBuffArry.Length; i++)
        {
            int praySkillId = CsharpSingleton<SiegeData>.Instance.PrayBuffArry[i];
            int num = 0;
            PrayData prayByBuffId = CsharpSingleton<SiegeData>.Instance.GetPrayData(praySkillId);
            if (prayByBuffId != null)
            {
                num = prayByBuffId.PrayNum;
            }
            if (i < this._PraySkillIcons.Count)
            {
                this._PraySkillIcons[i].Init(praySkillId, num);
            }
        }
    }
    private void OnRefresh()
    {
        Init();
    }
    private void OnPraySuc(int skillid)
    {
        // Turning the effect off before turning it on restarts it even if the last flash is still
        // active.
        this._EffectPraySuc.SetActiveEx(false);
        this._EffectPraySuc.SetActiveEx(true);
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("qidao"));
    }
    public void Close()
    {
        this.SetActiveEx(false);
    }
}
