/*
 * Fills the hero description panel from an item id. The item's ComposeTarget is used as a job id
 * for the power bars, the skill icons and the description text, while the obtain paths take the
 * item id. Init stops before changing anything if the item or its job is missing.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_BookHeroDes : MonoBehaviour
{
    #region 字段

    [SerializeField]
    private UISprite _SpriteAttackPower;
    [SerializeField]
    private UISprite _SpriteLivePower;
    [SerializeField]
    private UISprite _SpriteHealPower;

    [SerializeField]
    private UILabel _LabelName;
    [SerializeField]
    private UILabel _LabelDes;

    [SerializeField]
    private ItemObtainPath m_ItemObtainPath;

	[SerializeField]
	private UIScrollView	_ScrowView; //滚动条

    [SerializeField]
    private List<SkillIcon>	_listSkillIcon = new List<SkillIcon>();

    #endregion 字段

	#region 方法

	public void Init(int ItemId)
	{
        ItemData TempItemData = CsharpSingleton<DataLoad>.Instance.GetItemData(ItemId);
        if (TempItemData == null)
            return;
		Job TempJob = CsharpSingleton<DataLoad>.Instance.GetJob(TempItemData.ComposeTarget);
        if (TempJob == null)
            return;

		InitObtain(ItemId);
		InitPower(TempItemData.ComposeTarget);
		InitSkillIcon(TempItemData.ComposeTarget);
		_LabelName.SetTextEx(TempItemData.Name);
		string tmepString = TempJob.Description;
		// Drops everything up to and including the first 'n', then turns literal backslash-n pairs
		// into line breaks. With no 'n', IndexOf gives -1, so the whole text is kept.
		_LabelDes.SetTextEx(tmepString.Substring(tmepString.IndexOf('n') + 1).Replace("\\n", "\n"));
		if (null != _ScrowView)
		{
			_ScrowView.ResetPosition();
		}
	}

    private void InitObtain(int ItemId)
    {
        if (null == m_ItemObtainPath)
        {
            return;
        }

        m_ItemObtainPath.Init(ItemId);
    }

	private void InitPower(int JobId)
	{
		Job tempJob = CsharpSingleton<DataLoad>.Instance.GetJob(JobId);
		if (tempJob == null)
		{
			return;
		}
		// The bars show the job with the same ProIndex at 5 stars, not the item's own job, and
		// nothing changes if that job is missing.
		Job tempHeroJob = CsharpSingleton<HandbookData>.Instance
			.GetSpecifyStarJob(tempJob.ProIndex, 5);
		if (null == tempHeroJob)
		{
			return;
		}

		if(null!=_SpriteAttackPower)
		{
			// Powers are scaled by 10000 into fill amounts: for example, AttackPower 7500 gives a
			// fill of 0.75.
			_SpriteAttackPower.fillAmount = tempHeroJob.AttackPower * 1.0f / 10000f;
		}

		if(null!=_SpriteLivePower)
		{
			_SpriteLivePower.fillAmount = tempHeroJob.LivePower * 1.0f / 10000f;
		}

		if(null!=_SpriteHealPower)
		{
			_SpriteHealPower.fillAmount = tempHeroJob.HealPower * 1.0f / 10000f;
		}

	}

	private void InitSkillIcon(int JobId)
	{
		Job tempJob = CsharpSingleton<DataLoad>.Instance.GetJob(JobId);
		if (tempJob == null)
		{
			return;
		}

		// At least four slots are needed, for three talents and then the ultra skill. With fewer,
		// no icon is updated, and slots beyond four are left as they are.
		if(_listSkillIcon.Count<4)
		{
			return;
		}

		if(null!=_listSkillIcon[0])
		{
			_listSkillIcon[0].Init(tempJob.TalentID1);
		}

		if(null!=_listSkillIcon[1])
		{
			_listSkillIcon[1].Init(tempJob.TalentID2);
		}
		if(null!=_listSkillIcon[2])
		{
			_listSkillIcon[2].Init(tempJob.TalentID3);
		}

		if(null!=_listSkillIcon[3])
		{
			_listSkillIcon[3].Init(tempJob.UltraSkill);
		}
	}

	#endregion 方法
}
