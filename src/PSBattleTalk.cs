/*
 * Runs NPC dialogue for a dungeon. It listens to the dungeon start and to the sibling
 * PSEctypeControl's session and talk events, and for each looks up an NPCTalk entry to show
 * through UI_BattleControl. If the dungeon's talk was already played, or no entry exists, session
 * events go straight on to starting or ending the fight. Awake subscribes and OnDestroy
 * unsubscribes. _isPlayed is read once in Start.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗对话
/// </summary>
public class PSBattleTalk : MonoBehaviour
{
	private PSEctypeStart _ectypeStart;
	private PSEctypeControl _ectypeControl;

	private int _ectypeId;
	private bool _isPlayed = false; // 是否已播放

	private void Awake()
	{
		// Requires a PSEctypeStart in the scene and a PSEctypeControl on this object.
		_ectypeStart = MonoBehaviour.FindObjectOfType<PSEctypeStart>();
		_ectypeStart.On_EnterEctype += On_EnterEctype;

		_ectypeControl = this.GetComponent<PSEctypeControl>();
		_ectypeControl.On_EnterSession += On_EnterSession;
		_ectypeControl.On_ExitSession += On_ExitSession;
		_ectypeControl.On_BattleTalk += On_BattleTalk;
	}

	private void Start()
	{
		_ectypeId = _ectypeControl.ectypeId; // 副本ID
		_isPlayed = PSBattleCommon.IsPlayedTalkFromEctypeId(_ectypeId);
	}

	private void OnDestroy()
	{
		_ectypeStart.On_EnterEctype -= On_EnterEctype;

		_ectypeControl.On_EnterSession -= On_EnterSession;
		_ectypeControl.On_ExitSession -= On_ExitSession;
		_ectypeControl.On_BattleTalk -= On_BattleTalk;
	}

	private void On_EnterEctype()
	{
		if (_isPlayed)
		{
			return;
		}

		// Looks up the entry for session 0 of this dungeon.
		NPCTalk npcTalkData = CsharpSingleton<DataLoad>.Instance.GetNPCTalk(_ectypeId, 0);
		if (null == npcTalkData)
		{
            // 检测副手
            CHero hero = PlayerData.Instance.GetMasterEctype();
            if (null == hero)
            {
                return;
            }
            string lifeExtraData = PlayerData.Instance.GetExtraData(1);
            if (lifeExtraData.Contains("{42000}"))
            {
                return;
            }
            List<CHero> listTeam = PlayerData.Instance.GetMasterFromType(hero.Type);
            if (listTeam.Count < 2)
            {
                return;
            }

            if (_ectypeId != 99999 && _ectypeId != 51001 && _ectypeId != 51002 && _ectypeId != 51003 && _ectypeId != 51004 && _ectypeId != 90001) // 主角剧情地图不提示, 竞技场不提示, 异界入口不提示
            {
                CsharpSingleton<GuideAgent>.Instance.StartGuide(42000, false);
                PauseController.PauseBattle();
            }
		}
		else
		{
			SceneSingleton<UI_BattleControl>.Instance.StartNpcTalk(npcTalkData, 0, 0);
		}
	}

	private void On_EnterSession(int sessionId)
	{
		if (_isPlayed)
		{
			// Once played, the talk is skipped and the fight for the session starts at once.
			_ectypeControl.ChangeStateFighting(sessionId);
			return;
		}

		NPCTalk npcTalkData = CsharpSingleton<DataLoad>.Instance.GetNPCTalk(_ectypeId, sessionId);
		if (null == npcTalkData)
		{
			_ectypeControl.ChangeStateFighting(sessionId);
			return;
		}
		// The last argument is 0 here, 1 on session exit and 2 for in-battle talk.
		SceneSingleton<UI_BattleControl>.Instance.StartNpcTalk(npcTalkData, sessionId, 0);
	}

	private void On_ExitSession(int sessionId)
	{
		if (_isPlayed)
		{
			_ectypeControl.EndFighting();
			return;
		}

		// The extra true argument asks for the session's exit talk rather than its entry talk.
		NPCTalk npcTalkData = CsharpSingleton<DataLoad>.Instance.GetNPCTalk(_ectypeId, sessionId, true);
		if (null == npcTalkData)
		{
			_ectypeControl.EndFighting();
			return;
		}
		SceneSingleton<UI_BattleControl>.Instance.StartNpcTalk(npcTalkData, sessionId, 1);
	}

	private void On_BattleTalk(int index)
	{
		if (_isPlayed)
		{
			return;
		}

		// Looked up by index alone, without the dungeon id.
		NPCTalk npcTalkData = CsharpSingleton<DataLoad>.Instance.GetNPCTalk(index);
		if (null == npcTalkData)
		{
			return;
		}
		SceneSingleton<UI_BattleControl>.Instance.StartNpcTalk(npcTalkData, 0, 2);
	}
}
