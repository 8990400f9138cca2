/*
 * Holds static battle state shared across scenes: the current ectype type, the update type, common
 * effect paths, a layer name, a guild flag, and a set of ectype ids entered, which is kept in
 * memory until cleared. It also decides whether an ectype's story talk counts as already played.
 * The protected constructor plus all-static members mean the class is used only through its
 * statics.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 战斗
/// 公共
/// </summary>
public class PSBattleCommon
{
	/// <summary>
	/// 第一次新手
	/// 副本ID。
	/// </summary>
	public const int FirstNoviceEcytpeId = 51002;
	
	/// <summary>
	/// 暴乱新手
	/// 副本ID。
	/// </summary>
	public const int BLNoviceEctypeId = 51003;
	
	/// <summary>
	/// 掠夺新手
	/// 副本ID。
	/// </summary>
	public const int LMNoviceEctyepId = 51004;
	
	/// <summary>
	/// 第一次世界BOSS
	/// 副本ID。
	/// </summary>
	public const int FirstBossEctypeId = 90001;
	
	/// <summary>
	/// 测试副本。
	/// </summary>
	public const int TestEctypeId = 99999;
	
	public static bool closeChangeJobClamp = false;
	
	private static int _fightId = 0;
	
	/// <summary>
	/// 副本类型。
	/// </summary>
	private static EctypeType _ectypeType = EctypeType.None;
	
	/// <summary>
	/// 公共特效。
	/// </summary>
	private static string[] _commonFxPaths = { "CastSkill", "CastSkill_monster", "CastSkill_monster_boss","Boss_niubiboss_yan", "CastSkill_aoyi", 
		"aoyizhuangtai", "duiwuchuxian", "qiehuan", "ShadowProjector", "ShadowQuad", "TX_common_daduan", "TX_common_jinghua" };
	
	private static PauseObject.UpdateType _updateType = PauseObject.UpdateType.FixedUpdate;
	
	private static HashSet<int> _listEnteredEctypeId = new HashSet<int>();

    private static string _curLayer = null;

    private static bool _isGuild = false;
	
	protected PSBattleCommon()
	{
	}
	
	/// <summary>
	/// Each read returns the current value and then increments it, giving 0, 1, 2 and so on.
	/// Reading it for display therefore consumes an id.
	/// </summary>
	public static int fightId
	{
		get
		{
			return _fightId++;
		}
	}
	
	/// <summary>
	/// 副本类型。 
	/// </summary>
	public static EctypeType ectypeType
	{
		get
		{
			return _ectypeType;
		}
		
		set
		{
			_ectypeType = value;
		}
	}
	
	/// <summary>
	/// 刷新类型。
	/// </summary>
	public static PauseObject.UpdateType updateType
	{
		get
		{
			return _updateType;
		}
		
		set
		{
			_updateType = value;
		}
	}
	
	/// <summary>
	/// 公共特效。
	/// </summary>
	public static string[] commonFxPaths
	{
		get
		{
			return _commonFxPaths;
		}
	}

    public static string curLayer
    {
        get
        {
            return _curLayer;
        }
        set
        {
            _curLayer = value;
        }
    }

    public static bool isGuild 
    {
        get
        {
            return _isGuild;
        }
        set
        {
            _isGuild = value;
        }
    }
	
	/// <summary>
	/// 该副本是否已进入过。
	/// </summary>
	/// <param name='ectypeId'>
	///  副本ID。
	/// </param>
	public static bool IsEnteredEctype(int ectypeId)
	{
		return _listEnteredEctypeId.Contains(ectypeId);
	}
	
	public static void EnterEctypeRecord(int ectypeId)
	{
		// The set ignores duplicates, so entering the same id twice keeps one record.
		_listEnteredEctypeId.Add(ectypeId);
	}
	
	public static void ClearEnteredEctypeIdRecord()
	{
		_listEnteredEctypeId.Clear();
	}
	
	/// <summary>
	/// 是否播放剧情。
	/// </summary>
	/// <param name='ectypeId'>
	/// 副本ID。
	/// </param>
	public static bool IsPlayedTalkFromEctypeId(int ectypeId)
	{		
		// 总是播放。
		if(PSBattleSetting.alwayShowTalk)
		{
			// Returning false means the talk counts as unplayed.
			return false;
		}
		
		// 第一次进入。
		if(ectypeId == FirstNoviceEcytpeId)
		{
			return false;
		}
		
		// 世界BOSS第一次进入。
		if(ectypeId == FirstBossEctypeId)
		{
			return false;
		}
		
		// 暴乱新手副本。
		if(ectypeId == BLNoviceEctypeId)
		{
			return false;
		}
		
		// 掠夺新手副本。
		if(ectypeId == LMNoviceEctyepId)
		{
			return false;
		}
		
		// 战斗副本。
		if(IsEnteredEctype(ectypeId))
		{
			return true;
		}
		
		// 完成后，再次进入。
		if(PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(ectypeId))
		{
			return true;
		}
		
		return false;
	}
}
