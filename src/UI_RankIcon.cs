/*
 * Fills one ranking row from an AllRankType entry and passes clicks on to callbacks that a parent
 * assigns. Init picks the entry's data object by RankData.RankType, copies the name, rank, level,
 * head, frame and a value into locals, and then writes every label and texture in one pass.
 * OnClick and OnBtnFormation later read the _data and _name kept by Init, so callbacks must be
 * assigned after Init.
 */
using UnityEngine;
using clientmsg;

public class UI_RankIcon : MonoBehaviour
{
    public delegate void HandlerGuild(SingleGuildOrderBriefInfo info);
    public delegate void HandlerFormation(string name, int roleId);
    public delegate void HandlerName(string name, GameObject go);
    public HandlerGuild OnDetailClik;
    public HandlerFormation DelegateFormation;
    public HandlerName OnChatlClik;

    [SerializeField] private UILabel _LabelName;
    [SerializeField] private UILabel _LabelLevel;
    [SerializeField] private UILabel _LabelValue;
    [SerializeField] private UILabel _LabelRank;
    [SerializeField] private UITexture _TextureHead;
    [SerializeField] private UITexture _HeadFrame;

    private AllRankType _data;
    private string _name = string.Empty;

    public void Init(AllRankType data, RankData.RankType type)
    {
        // Clearing the callbacks stops handlers from an earlier use of this row from firing for
        // new data.
        OnDetailClik = null; DelegateFormation = null; OnChatlClik = null;
        _data = data;
        // Fields that a branch doesn't set are shown as their defaults: a Guild row reads level 0,
        // and an Arena row has an empty value.
        int rank = 0, level = 0, head = 0, headFrame = 0;
        string value = string.Empty;
        // Each branch also needs its data object to be non-null; if it is missing, the locals keep
        // their defaults.
        if (type == RankData.RankType.Arena && data.m_ArenaData != null)
        {
            PVPDBData d = data.m_ArenaData;
            _name = d.name; rank = (int)d.rank; level = (int)d.lv; head = (int)d.head; headFrame = (int)d.headframe;
        }
        else if (type == RankData.RankType.Tower && data.m_TowerData != null)
        {
            TowerRank d = data.m_TowerData;
            _name = d.char_name; rank = (int)d.rank; level = (int)d.char_lv; head = (int)d.char_head; headFrame = (int)d.headframe;
            value = d.tower_layer.ToString();
        }
        else if (type == RankData.RankType.WorldBoss && data.m_WorldBossData != null)
        {
            BossRank d = data.m_WorldBossData;
            _name = d.char_name; rank = (int)d.rank; level = (int)d.char_lv; head = (int)d.char_head; headFrame = (int)d.headframe;
            value = d.world_boss_damage.ToString();
        }
        else if ((type == RankData.RankType.Power || type == RankData.RankType.Star) && data.m_PlayerData != null)
        {
            SinglePlayerOrderBriefInfo d = data.m_PlayerData;
            _name = d.char_name; level = (int)d.level; head = (int)d.head; headFrame = (int)d.head_frame;
            value = d.value.ToString();
        }
        else if (type == RankData.RankType.Guild && data.m_GuildData != null)
        {
            _name = data.m_GuildData.guild_name;
            value = data.m_GuildData.num.ToString();
        }
        _LabelName.SetTextEx(_name);
        _LabelLevel.SetTextEx(level.ToString());
        _LabelValue.SetTextEx(value);
        _LabelRank.SetTextEx(rank.ToString());
        // Power, Star and Guild never set rank, so it stays 0 and the label is hidden; a Tower
        // rank of 3 shows "3".
        _LabelRank.SetActiveEx(rank > 0);
        // A Guild row hides the head, but the lookup below still runs with head id 0.
        _TextureHead.SetActiveEx(type != RankData.RankType.Guild);
        _TextureHead.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetPlayerIcon(head)));
        _HeadFrame.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetHeadFrameName(headFrame)), false);
    }

    void OnClick()
    {
        if (OnDetailClik != null)
        {
            // The guild data is passed whatever the row type, so it may be null.
            OnDetailClik(_data.m_GuildData);
        }
        if (OnChatlClik != null)
        {
            OnChatlClik(_name, gameObject);
        }
    }

    public void OnBtnFormation()
    {
        if (DelegateFormation != null && _data.m_ArenaData != null)
        {
            // This only runs when arena data exists; the uint charid is cast to int for the
            // callback.
            DelegateFormation(_name, (int)_data.m_ArenaData.charid);
        }
    }
}
