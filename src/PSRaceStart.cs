/*
 * Builds the race scene from the day's race data. It picks yesterday's or today's record, finds
 * that record's race event queue, then spawns one pet model per racer through PSRaceCommon, places
 * each on its start point and marks the player's bet with two effects. When the scene object is
 * destroyed, it clears all effects and the PSRaceCommon singleton.
 */
using UnityEngine;
using clientmsg;

public class PSRaceStart : MonoBehaviour
{
	#region Const
	private const int PET_NUM = 5;
	#endregion

	#region InitProperty
	/// <summary>
	/// Start point at slot 2, so the inspector array needs at least three entries.
	/// </summary>
	public Transform initCenterPoint
	{
		get { return _initPoints[2]; }
	}
	
	[SerializeField] private Transform[] _initPoints;
	#endregion
	
	#region -MonoBehaviour-
	private void Awake()
	{
		HandbookingerData.OneDayData todayOrYesterdayData = CsharpSingleton<HandbookingerData>.Instance.isYesterday ? CsharpSingleton<HandbookingerData>.Instance.yesterdayData : CsharpSingleton<HandbookingerData>.Instance.todayData;
		RaceEventQueue raceEventQueue = CsharpSingleton<DataLoad>.Instance.GetRaceEventQueue(todayOrYesterdayData.raceEventId);
		// Without a queue there is no run speed to assign, so no pet is spawned.
		if (null == raceEventQueue)
		{
			return;
		}
		
		// Init Pet Pos And Rank By RacePetData
		Transform petRoot = new GameObject("PetRoot").transform;
		foreach (var kvPair in todayOrYesterdayData.dicRacePet)
		{
			Pet pet = CsharpSingleton<DataLoad>.Instance.GetPet((int)kvPair.Value.petTableID);
			if (null == pet) { continue; }
			GameObject modelObj = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(pet.Model);
			if (null == modelObj) {  continue; }
			// raceIndex is one-based and picks the start point, while rank picks the speed entry;
			// e.g. rank 1 reads events[0] and raceIndex 3 stands on _initPoints[2].
			int index = (int)kvPair.Value.raceIndex - 1;
			int rank = (int)kvPair.Value.rank;
			int runSpeed = raceEventQueue.events[rank - 1];
			string masterName = kvPair.Value.petMasterName + CsharpSingleton<DataLoad>.Instance.GetClientTips("PSRaceStart1") + pet.Name;
			
			// Add Pets
			PSRacePet racePet = CsharpSingleton<PSRaceCommon>.Instance.AddRacePet(modelObj, index, rank, runSpeed, masterName);
			if (null == racePet) { continue; }
			
			// Add Main Role Effect
			if (todayOrYesterdayData.betMineIndex == kvPair.Value.raceIndex)
			{
				// Special Sign Effect
				GameObject effSpecialObj = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("zhujuebiaoshi");
				if (null != effSpecialObj) { TransformExtensions.InitParentAndTransform(effSpecialObj.transform, racePet.transform); }
				// Skill Effect
				GameObject effSkillObj = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("CastSkill");
				if (null != effSkillObj) { TransformExtensions.InitParentAndTransform(effSkillObj.transform, racePet.transform); }
			}
			
			// Init Pet Pos And Rot
			racePet.transform.parent = petRoot;
			racePet.transform.position = _initPoints[index].position;
			racePet.transform.eulerAngles = new Vector3(0f, -90f, 0f);
		}
	}
	
	private void Start()
	{
		SceneSingleton<UI_Load>.Instance.Hide();
	}

	private void OnDestroy()
	{
		CsharpSingleton<PSEffectManager>.Instance.DestroyAllEffect();
		CsharpSingleton<PSRaceCommon>.Destroy();
	}
	#endregion
}
