/*
 * Fills a hero attribute panel from PlayerData for one hero ID and formation index: the
 * description, HP and power text, three ability bars, and eight combat stat labels. Init stores
 * that pair so that OnEnable and the power-update event can redraw the same hero later. While
 * enabled, the panel listens to PlayerData.DelegateUpdatePower, and each redraw restarts the slide
 * tween from its beginning.
 */
using UnityEngine;

public class UI_ContainerAttribute : MonoBehaviour 
{
    [SerializeField]
    private TweenPosition m_TweenPosition;

    [SerializeField]
	private UILabel _labelDesc;//人物描述
	[SerializeField]
	private UILabel _labelHp;//生命
	[SerializeField]
	private UILabel _labelPower;//战斗力

	[SerializeField]
	private UILabel _labelPhysicAttack;//物攻
	[SerializeField]
	private UILabel _labelMagicAttack;//法攻
	[SerializeField]
	private UILabel _labelPhysicDefend;//物防
	[SerializeField]
	private UILabel _labelMagicDefend;//法防

	[SerializeField]
	private UILabel _labelPhysicsCrit;//物理暴击
	[SerializeField]
	private UILabel _labelMagicCrit;//魔法暴击
	[SerializeField]
	private UILabel _labelDodge;//闪避
	[SerializeField]
	private UILabel _labelHit;//命中

	[SerializeField]
	private UISlider m_AttackBar;//进攻能力
	[SerializeField]
	private UISlider m_SurvivalBar;//生存能力
	[SerializeField]
	private UISlider m_CureBar;//治疗能力
	private int m_CharID;
	private int m_FormationIndex;
	private void OnEnable()
	{
		PlayerData.DelegateUpdatePower += OnUpdateAttribute;
		CHero characters=PlayerData.Instance.GetRoleAttribute(m_CharID,PlayerData.Instance.PvEArray);
		if (characters==null)
			return;
		Init(m_CharID,m_FormationIndex);
		PlayUltraDrawing(characters.UltraDrawing);
	}


	private void OnDisable()
	{
		// Unsubscribing here stops a hidden panel from redrawing on power changes and keeps a
		// handler for it from staying on the class-level event.
		PlayerData.DelegateUpdatePower -= OnUpdateAttribute;
	}


    private void PlayUltraDrawing(string UltraDrawing)
    {
        m_TweenPosition.ResetToBeginning();
        m_TweenPosition.PlayForward();
    }

	public void Init(int charId,int formationIndex=0)
    {
		m_CharID=charId;
		m_FormationIndex=formationIndex;
		CHero characters=PlayerData.Instance.GetRoleAttribute(charId,formationIndex);
		// If no hero is found, the labels and bars keep whatever they showed before.
		if (characters==null)
			return;

        PlayUltraDrawing(characters.UltraDrawing);

		_labelHp.SetTextEx(//生命
			DataLoad.Instance.GetClientTips("UI_ContainerAttribute1")+((int)(float)characters.heroAttribute[13].offsetValue).ToString());
		_labelPower.SetTextEx(//战力
			DataLoad.Instance.GetClientTips("UI_ContainerAttribute2")+((int)characters.Power).ToString());

		// Turns literal backslash-n pairs in the description text into real line breaks.
		_labelDesc.SetTextEx(characters.Description.Replace("\\n","\n"));
		// Ability values are divided by 10000 to fit the slider's 0 to 1 range, so 5000 fills half
		// the bar.
		m_AttackBar.value= characters.AttackPower/10000f;
		m_SurvivalBar.value=characters.LivePower/10000f;
		m_CureBar.value=characters.HealPower/10000f;

		_labelPhysicAttack.SetTextEx(((int)(float)characters.heroAttribute[6].offsetValue).ToString());
		_labelMagicAttack.SetTextEx(((int)(float)characters.heroAttribute[7].offsetValue).ToString());
		_labelPhysicDefend.SetTextEx(((int)(float)characters.heroAttribute[8].offsetValue).ToString());
		_labelMagicDefend.SetTextEx(((int)(float)characters.heroAttribute[9].offsetValue).ToString());

		// Rate stats go through ToFormatAttributePer instead of being shown as plain integer text.
		_labelPhysicsCrit.SetTextEx(ToFormatAttributePer((int)(float)characters.heroAttribute[10].offsetValue));
		_labelMagicCrit.SetTextEx(ToFormatAttributePer((int)(float)characters.heroAttribute[31].offsetValue));
		_labelDodge.SetTextEx(ToFormatAttributePer((int)(float)characters.heroAttribute[12].offsetValue));
		_labelHit.SetTextEx(ToFormatAttributePer((int)(float)characters.heroAttribute[28].offsetValue));
	}


	string ToFormatAttributePer(int arrtValue)
	{
        // Values are in units of 1/10000. For example, 1500 gives 0.15 and prints "15.0%". From
        // 10000 up the decimal is dropped, so 10000 prints "100%" and 12500 prints "125%".
        float p = arrtValue / 10000f;
        if (arrtValue >= 10000f)
            return p.ToString("0%");
        else
            return p.ToString("0.0%");
	}


	/// <summary>
	/// The refresh calls Init with the stored formation index.
	/// </summary>
	private void OnUpdateAttribute(int charId)
	{
		// Updates for other heroes are ignored.
		if (m_CharID==charId)
		{
			Init(charId,m_FormationIndex);
		}
	}
}
