/*
 * Holds the cutscene events, agents and NPCs found under this object and runs events by id. Awake
 * builds three id-keyed dictionaries from child components, inactive ones included, keeping the
 * first component found for each id. Events are kept only when their number appears in the NPC
 * talk list for the current ectype, and that list is read only while its talk has not been played;
 * otherwise no event is registered. ExcuteEvent starts an event and ends it later on a coroutine,
 * and GetCgRoleList turns role types into fixed ids. Lookups need Awake to have run.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.Linq;

public class PSCgInfo : MonoBehaviour
{

    /// <summary>
    /// Filled in Awake and keyed by each event's eventNo.
    /// </summary>
    private Dictionary<int, PSCgEvent>	_dicCgEvent = null;

    private Dictionary<int, PSCgAgent>	_dicCgAgent = null;	// PSCgAgent列表

    private Dictionary<int, PSCgNpc>	_dicCgNpc = null;		// PSCgNpc列表

	[SerializeField]
	bool	_editorMode = false;
	public	bool	editorMode { get { return _editorMode; } }

	[SerializeField]
	GameObject	_cgScene = null;

	private	int	_ectypeId = 0;
	
	/// <summary>
	/// Activates the scene object when one is assigned; nothing else changes.
	/// </summary>
	public	void	Load()
	{
		if (null != _cgScene)
		{
			_cgScene.SetActive(true);
		}
	}

	/// <summary>
	/// Returns the event's main time in seconds, or 0 when the id is not registered, including
	/// events filtered out in Awake. Example: a first role duration of 8 returns 8 and calls End 8
	/// seconds later.
	/// </summary>
	public float	ExcuteEvent(int eventId)
	{
		if (!_dicCgEvent.ContainsKey(eventId))
		{
			return 0;
		}

		_dicCgEvent[eventId].Excute();
		float delay = _dicCgEvent[eventId].GetMainEventTime();
		StartCoroutine(IEndEvent(delay, eventId));
		return delay;
	}

	/// <summary>
	/// Looks the event up again by id after the wait, then calls End.
	/// </summary>
	IEnumerator IEndEvent(float delay, int index)
	{
		yield return new WaitForSeconds(delay);
		_dicCgEvent[index].End();
	}


    public PSCgAgent GetCgAgent(int id)
    {
        if (_dicCgAgent.ContainsKey(id))
        {
            return _dicCgAgent[id];
        }
		return null;
    }

    public PSCgNpc GetCgNpc(int id)
    {
        if (_dicCgNpc.ContainsKey(id))
        {
            return _dicCgNpc[id];
        }
		return null;
    }

	/// <summary>
	/// Agents are checked first, so an id shared by an agent and an NPC returns the agent.
	/// </summary>
	public PSCgRole GetCgRole(int id)
	{
		PSCgAgent agent = GetCgAgent(id);
		if (null != agent)
		{
			return agent;
		}

		PSCgNpc npc = GetCgNpc(id);
		if (null != npc)
		{
			return npc;
		}
		
		return null;
	}

    /// <summary>
    /// Missing ids come back as null entries rather than being left out, so the list length depends
    /// only on the type and callers skip the nulls.
    /// </summary>
    public List<PSCgRole> GetCgRoleList(PSCgEvent.CgRoleType cgRoleType)
    {
        List<PSCgRole> list = new List<PSCgRole>();
        if (PSCgEvent.CgRoleType.Npc1 == cgRoleType)
        {
            list.Add(GetCgNpc(11));
        }
        else if (PSCgEvent.CgRoleType.Npc2 == cgRoleType)
        {
            list.Add(GetCgNpc(12));
        }
        else if (PSCgEvent.CgRoleType.Npc3 == cgRoleType)
        {
            list.Add(GetCgNpc(13));
        }
        else if (PSCgEvent.CgRoleType.Leader == cgRoleType)
        {
            list.Add(GetCgAgent(1001));
        }
		else if (PSCgEvent.CgRoleType.BossGroup1 == cgRoleType)
		{
			list.Add(GetCgAgent(10001));
		}
		else if (PSCgEvent.CgRoleType.BossGroup2 == cgRoleType)
		{
			list.Add(GetCgAgent(20001));
		}
		else if (PSCgEvent.CgRoleType.BossGroup3 == cgRoleType)
		{
			list.Add(GetCgAgent(30001));
		}
		else if (PSCgEvent.CgRoleType.Retinues == cgRoleType)
		{
			list.Add(GetCgAgent(0));
			list.Add(GetCgAgent(1));
			list.Add(GetCgAgent(2));
			list.Add(GetCgAgent(3));
			list.Add(GetCgAgent(4));
		}
		else if (PSCgEvent.CgRoleType.MonstersGroup1 == cgRoleType)
		{
			list.Add(GetCgAgent(101));
			list.Add(GetCgAgent(102));
			list.Add(GetCgAgent(103));
			list.Add(GetCgAgent(104));
			list.Add(GetCgAgent(105));
			list.Add(GetCgAgent(106));
			list.Add(GetCgAgent(107));
			list.Add(GetCgAgent(108));
			list.Add(GetCgAgent(109));
			list.Add(GetCgAgent(110));
		}
		else if (PSCgEvent.CgRoleType.MonstersGroup2 == cgRoleType)
		{
			list.Add(GetCgAgent(201));
			list.Add(GetCgAgent(202));
			list.Add(GetCgAgent(203));
			list.Add(GetCgAgent(204));
			list.Add(GetCgAgent(205));
			list.Add(GetCgAgent(206));
			list.Add(GetCgAgent(207));
			list.Add(GetCgAgent(208));
			list.Add(GetCgAgent(209));
			list.Add(GetCgAgent(210));
		}
		else if (PSCgEvent.CgRoleType.MonstersGroup3 == cgRoleType)
		{
			list.Add(GetCgAgent(301));
			list.Add(GetCgAgent(302));
			list.Add(GetCgAgent(303));
			list.Add(GetCgAgent(304));
			list.Add(GetCgAgent(305));
			list.Add(GetCgAgent(306));
			list.Add(GetCgAgent(307));
			list.Add(GetCgAgent(308));
			list.Add(GetCgAgent(309));
			list.Add(GetCgAgent(310));
		}
        return list;
    }

	/// <summary>
	/// 判断是否有CG事件需要该类型的角色
	/// </summary>
	/// <returns><c>true</c>, if need was ised, <c>false</c> otherwise.</returns>
	/// <param name="cgRoleType">Cg role type.</param>
	public bool		IsNeed(PSCgEvent.CgRoleType cgRoleType)
	{
		// True when any registered event has a role entry of this type; false when no events are
		// registered.
		foreach (PSCgEvent cgEvent in _dicCgEvent.Values)
		{
			if (cgEvent.IsNeed(cgRoleType))
			{
				return true;
			}
		}
		return false;
	}

	void Awake()
	{
		_ectypeId = CsharpSingleton<GlobalSet>.Instance.EctypeId;
		// Holds the event ids to allow; it stays empty when the ectype's talk was already played.
		HashSet<int> set = new HashSet<int>();

		// 加载他人剧情NPC剧场
		if (!PSBattleCommon.IsPlayedTalkFromEctypeId(_ectypeId))
		{
			List<NPCTalk> listNpcTalk = CsharpSingleton<DataLoad>.Instance.GetNPCTalkListFormEctypeId(_ectypeId);			
			for(int i = 0;i < listNpcTalk.Count; i++)
			{
				// Entries with EventId 0 are skipped, so an event numbered 0 is never registered.
				if (0 == listNpcTalk[i].EventId)
				{
					continue;
				}
				set.Add(listNpcTalk[i].EventId);
			}
		}

		// 载入CG事件
		_dicCgEvent = new Dictionary<int, PSCgEvent>();
		PSCgEvent[] cgEvents = GetComponentsInChildren<PSCgEvent>(true);
		foreach (PSCgEvent cgEvent in cgEvents)
		{
			if (!set.Contains(cgEvent.eventNo))
			{
				continue;
			}

			// When two components share an event number, the first one found is kept.
			if (!_dicCgEvent.ContainsKey(cgEvent.eventNo))
			{
				_dicCgEvent.Add(cgEvent.eventNo, cgEvent);
			}
		}
		
		_dicCgAgent = new Dictionary<int, PSCgAgent>();
		PSCgAgent[] cgAgents = GetComponentsInChildren<PSCgAgent>(true);
		foreach (PSCgAgent cgAgent in cgAgents)
		{
			if (!_dicCgAgent.ContainsKey(cgAgent.id))
			{
				_dicCgAgent.Add(cgAgent.id, cgAgent);
			}
		}
		
		_dicCgNpc = new Dictionary<int, PSCgNpc>();
		PSCgNpc[] cgNpcCtrls = GetComponentsInChildren<PSCgNpc>(true);
		foreach (PSCgNpc cgNpcCtrl in cgNpcCtrls)
		{
			if (!_dicCgNpc.ContainsKey(cgNpcCtrl.id))
			{
				// Only the NPC kept for an id gets this back-reference; duplicates are left
				// without it.
				cgNpcCtrl.cgInfo = this;
				_dicCgNpc.Add(cgNpcCtrl.id, cgNpcCtrl);
			}
		}
	}


}
