/*
 * On Awake, hands the inspector-assigned CG, map, curve, scene, way-line and defender references
 * to the arena shared data in PvP, or to the ectype shared data otherwise.
 */
using UnityEngine;

public class PSBattleInit : MonoBehaviour
{
	[SerializeField]			private bool _isPvp = false;			//Pvp			
	[SerializeField]			private bool _isMimic = false;			//Mimic			
	[SerializeField]			private PSCgInfo _cgInfo = null;			//CG		
	[SerializeField]			private PSMapInfo _mapInfo = null;
	[SerializeField]			private PSToolCurve _toolCurve = null;
	[SerializeField]			private PSSceneInfo _sceneInfo = null;
	[SerializeField]			private PSWayLine[] _wayLines = null;
	[SerializeField]			private PSDefenderInfo[] _defenderInfos = null;

    private void Awake()
	{
		if (_isPvp)			//Pvp			
		{
			PSArenaCommon arenaCommon = CsharpSingleton<PSArenaCommon>.Instance;
			
			arenaCommon.cgInfo = _cgInfo;
			arenaCommon.mapInfo = _mapInfo;
			arenaCommon.toolCurve = _toolCurve;
			arenaCommon.sceneInfo = _sceneInfo;
			
			// Pvp		  
			if (!ArrayHelper.IsNullOrEmpty(_wayLines))
			{
				arenaCommon.wayLine = _wayLines[0];
			}
			
			// Pvp		Defender
			if (!ArrayHelper.IsNullOrEmpty(_defenderInfos))
			{
				arenaCommon.defenderInfo = _defenderInfos[0];
			}
		}
		else						//Ectype			
		{
			PSEctypeCommon ectypeCommon = CsharpSingleton<PSEctypeCommon>.Instance;
			
			ectypeCommon.cgInfo = _cgInfo;
			ectypeCommon.mapInfo = _mapInfo;
			ectypeCommon.toolCurve = _toolCurve;
			ectypeCommon.sceneInfo = _sceneInfo;

			if (_isMimic)			//Mimic			
			{
				// Mimic		  
				if (!ArrayHelper.IsNullOrEmpty(_wayLines))
				{
					ectypeCommon.wayLine = _wayLines[0];
				}
				
				// Mimic		Defender
				if (!ArrayHelper.IsNullOrEmpty(_defenderInfos))
				{
					ectypeCommon.defenderInfo = _defenderInfos[0];
				}
			}
			else
			{
				// Stays at index 0 when the current ectype is not found.
				int wayLineId = 0;
				Ectype curEctype = CsharpSingleton<DataLoad>.Instance.GetEctype(CsharpSingleton<GlobalSet>.Instance.EctypeId);
				if (curEctype != null)
				{
					wayLineId = curEctype.wayLineId;
				}

				if (!ArrayHelper.IsNullOrEmpty(_wayLines))
				{
					int wayLength = _wayLines.Length;
					// The ectype's index is used only when the array has more than one entry and
					// the index is below its length. For example, wayLineId 2 with three way lines
					// picks the third, but with two it falls back to the first.
					if (wayLength > 1 && wayLineId < wayLength)
					{
						ectypeCommon.wayLine = _wayLines[wayLineId];
					}
					else
					{
						ectypeCommon.wayLine = _wayLines[0];
					}
					
					// The chosen object is activated only on this path, not for PvP or mimic.
					ectypeCommon.wayLine.gameObject.SetActive(true);
				}
				
				if ( !ArrayHelper.IsNullOrEmpty(_defenderInfos) )
				{
					int definfoLength = _defenderInfos.Length;
					if (definfoLength > 1 && wayLineId < definfoLength)
					{
						ectypeCommon.defenderInfo = _defenderInfos[wayLineId];
					}
					else
					{
						ectypeCommon.defenderInfo = _defenderInfos[0];
					}
					
					ectypeCommon.defenderInfo.gameObject.SetActive(true);
				}
			}
		}
	}
}
