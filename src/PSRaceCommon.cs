/*
 * Keeps one shared list of race pets. AddRacePet attaches and initializes a PSRacePet on the given
 * object and appends it, and PSRaceControl reads this same list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PSRaceCommon : CsharpSingleton<PSRaceCommon>
{
	// 赛宠
	private List<PSRacePet> _listRacePet = new List<PSRacePet>();
	public List<PSRacePet> listRacePet { get { return _listRacePet; } }

	#region public function

	// 添加赛宠
	public PSRacePet AddRacePet(GameObject obj, int index, int rank, int eventId, string petName)
	{
		PSRacePet com = obj.AddComponent<PSRacePet>();
		com.Init(index, rank, eventId, petName);
		_listRacePet.Add(com);

		return com;
	}

	#endregion
}
