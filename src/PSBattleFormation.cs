/*
 * Builds the slot positions for one side's battle line. Horizontal offsets come from fixed tables
 * chosen by leader number and guild mode. A summon table and a switch table are interleaved, and
 * the offsets are scaled by the current spacing. Slots then close toward dead neighbours and are
 * pushed back so that each alive slot keeps a minimum depth gap. The finished points are moved
 * into world space through a shared hidden transform. The guild flag and the two spacings are
 * static, so they last across calls until a Use or Clear method changes them.
 */
using UnityEngine;

public static class PSBattleFormation
{
	/// <summary>
	/// Hidden helper transform, created on first use and used only by GetWorldPoss. Unity's
	/// overloaded null check treats a destroyed object as null, so the getter also recreates it
	/// after it has been destroyed.
	/// </summary>
	private static Transform __tempTrans;
	private static Transform _tempTrans
	{
		get
		{
			if (null == __tempTrans)
			{
				GameObject go = new GameObject("__Temp");
				__tempTrans = go.transform;
			}
			return __tempTrans;
		}
	}

	/// <summary>
	/// Shared mode state. Callers must set it before building a formation, because it stays in
	/// effect for every later call.
	/// </summary>
	private static bool _isGuild = false;
	private static float _minVerticalDist = 0.45f;
	private static float _minHorizontalDist = 1.2f;

	/// <summary>
	/// Fallback offsets, used when a leader number falls outside 0 to 9. Each entry is a horizontal
	/// offset that is later multiplied by _minHorizontalDist.
	/// </summary>
	private static readonly float[] _formationX = new float[]
	{
		0, 
		-1, 1, 
		-2, 2, 
		-3, 3, 
		-4, 4, 
		0, 
	};

	/// <summary>
	/// Non-guild tables, one for each leader number from 0 to 9, with ten offsets each.
	/// </summary>
	private static readonly float[] _formationF0 = new float[]
	{
		0, 
		2, -2,
		1, -1,
		2.8f, -2.8f,
		1.2f, -1.2f,
		0,
	};
	private static readonly float[] _formationF1 = new float[]
	{
		2, 0,
		-2, 1,
		-1, 2.8f,
		-2.8f, 1.2f,
		-1.2f, 0,
	};
	private static readonly float[] _formationF2 = new float[]
	{
		1, -2,
		0, 2,
		-1, 2.8f,
		-1.2f, 1.2f,
		-2.8f, 0,
	};
	private static readonly float[] _formationF3 = new float[]
	{
		1, -1,
		2, 0,
		-2, 2.8f,
		-2.8f, 1.2f,
		-1.2f, 0,
	};
	private static readonly float[] _formationF4 = new float[]
	{
		1, -1,
		2, -2,
		0, 2.8f,
		-2.8f, 1.2f,
		-1.2f, 0,
	};

	private static readonly float[] _formationF5 = new float[]
	{
		0, -1,
		1, -2,
		2, 0,
		2.8f, -2.8f,
		1.2f, -1.2f,
	};
	private static readonly float[] _formationF6 = new float[]
	{
		0, -1,
		1, -2,
		2, 2.8f,
		0, -2.8f,
		1.2f, -1.2f,
	};
	private static readonly float[] _formationF7 = new float[]
	{
		0, -1,
		1, -2,
		2, 2.8f,
		-2.8f, 0,
		1.2f, -1.2f,
	};
	private static readonly float[] _formationF8 = new float[]
	{
		0, -1,
		1, -2,
		2, 2.8f,
		-2.8f, 1.2f,
		0, -1.2f,
	};
	private static readonly float[] _formationF9 = new float[]
	{
		0, -1,
		1, -2,
		2, 2.8f,
		-2.8f, 1.2f,
		-1.2f, 0,
	};


	/// <summary>
	/// Guild tables, chosen in the same way when _isGuild is set.
	/// </summary>
	private static readonly float[] _formationT0 = new float[]
	{
		0, 
		-2.4f, 2.4f, 
		-4, 4, 
		-1.2f, 1.2f, 
		-3.2f, 3.2f, 
		0, 
	};
	private static readonly float[] _formationT1 = new float[]
	{
		-2.4f, 0, 
		2.4f, -4, 
		4, -1.2f, 
		1.2f, -3.2f, 
		3.2f, 0, 
	};
	private static readonly float[] _formationT2 = new float[]
	{
		-2.4f, 2.4f, 
		0, -4, 
		4, -1.2f, 
		1.2f, -3.2f,
		3.2f, 0,
	};
	private static readonly float[] _formationT3 = new float[]
	{
		-2.4f, 2.4f,
		-4, 0, 
		4, -1.2f,
		1.2f, -3.2f,
		3.2f, 0,
	};
	private static readonly float[] _formationT4 = new float[]
	{
		-2.4f, 2.4f,
		-4, 4,
		0, -1.2f,
		1.2f, -3.2f,
		3.2f, 0,
	};

	private static readonly float[] _formationT5 = new float[]
	{
		0, -2.4f,
		2.4f, -4,
		4, 0,
		-1.2f, 1.2f,
		-3.2f, 3.2f,
	};
	private static readonly float[] _formationT6 = new float[]
	{
		0, -2.4f, 
		2.4f, -4, 
		4, -1.2f, 
		0, 1.2f, 
		-3.2f, 3.2f,
	};
	private static readonly float[] _formationT7 = new float[]
	{
		0, -2.4f,
		2.4f, -4,
		4, -1.2f,
		1.2f, 0,
		-3.2f, 3.2f,
	};

	private static readonly float[] _formationT8 = new float[]
	{
		0, -2.4f, 
		2.4f, -4, 
		4, -1.2f, 
		1.2f, -3.2f, 
		0, 3.2f,
	};
	private static readonly float[] _formationT9 = new float[]
	{
		0, -2.4f, 
		2.4f, -4, 
		4, -1.2f, 
		1.2f, -3.2f, 
		3.2f, 0,
	};


	public static void UseGuildSetting()
	{
		_isGuild = true;
	}

	public static void ClearGuildSetting()
	{
		_isGuild = false;
	}

	/// <summary>
	/// Copies the arena spacings from PSBattleSetting; they stay in force until UseEctypeDist is
	/// called.
	/// </summary>
	public static void UseArenaDist ()
	{
		_minVerticalDist = PSBattleSetting.arenaMinVerticalDist;
		_minHorizontalDist = PSBattleSetting.arenaMinHorizontalDist;
	}

	public static void UseEctypeDist ()
	{
		_minVerticalDist = PSBattleSetting.ectypeMinVerticalDist;
		_minHorizontalDist = PSBattleSetting.ectypeMinHorizontalDist;
	}

	/// <summary>
	/// Returns the shared table itself rather than a copy, so callers must not modify it.
	/// </summary>
	public static float[] GetBaseFormation (int leaderNo)
	{
		// Guild
		if (_isGuild)
		{
			switch (leaderNo)
			{
			case 0: return _formationT0;
			case 1: return _formationT1;
			case 2: return _formationT2;
			case 3: return _formationT3;
			case 4: return _formationT4;
			case 5: return _formationT5;
			case 6: return _formationT6;
			case 7: return _formationT7;
			case 8: return _formationT8;
			case 9: return _formationT9;
			}
		}
		else
		{
			switch (leaderNo)
			{
			case 0: return _formationF0;
			case 1: return _formationF1;
			case 2: return _formationF2;
			case 3: return _formationF3;
			case 4: return _formationF4;
			case 5: return _formationF5;
			case 6: return _formationF6;
			case 7: return _formationF7;
			case 8: return _formationF8;
			case 9: return _formationF9;
			}			
		}

		return _formationX;
	}

	/// <summary>
	/// In guild mode every leader number from 0 to 9 yields a copy of _formationT0. Cloning keeps
	/// the shared tables unchanged by the shift below.
	/// </summary>
	public static float[] GetSummonFormation (int leaderNo)
	{
		float[] formation;

		// Guild
		if (_isGuild)
		{
			switch (leaderNo)
			{
			case 0: formation = _formationT0.Clone() as float[]; break;
			case 1: formation = _formationT0.Clone() as float[]; break;
			case 2: formation = _formationT0.Clone() as float[]; break;
			case 3: formation = _formationT0.Clone() as float[]; break;
			case 4: formation = _formationT0.Clone() as float[]; break;
			case 5: formation = _formationT0.Clone() as float[]; break;
			case 6: formation = _formationT0.Clone() as float[]; break;
			case 7: formation = _formationT0.Clone() as float[]; break;
			case 8: formation = _formationT0.Clone() as float[]; break;
			case 9: formation = _formationT0.Clone() as float[]; break;
			default: formation = _formationX.Clone() as float[]; break;
			}
		}
		else
		{
			switch (leaderNo)
			{
			case 0: formation = _formationF0.Clone() as float[]; break;
			case 1: formation = _formationF1.Clone() as float[]; break;
			case 2: formation = _formationF2.Clone() as float[]; break;
			case 3: formation = _formationF3.Clone() as float[]; break;
			case 4: formation = _formationF4.Clone() as float[]; break;
			case 5: formation = _formationF5.Clone() as float[]; break;
			case 6: formation = _formationF6.Clone() as float[]; break;
			case 7: formation = _formationF7.Clone() as float[]; break;
			case 8: formation = _formationF8.Clone() as float[]; break;
			case 9: formation = _formationF9.Clone() as float[]; break;
			default: formation = _formationX.Clone() as float[]; break;
			}
		}

		// Shifts each offset by half a unit. For example, F0 begins 0, 2, -2 and becomes -0.5,
		// 1.5, -2.5.
		for (int i = 0; i < formation.Length; ++i)
		{
			formation[i] -= 0.5f;
		}

		return formation;
	}

	/// <summary>
	/// Picks the table by curLeaderNo and returns an unshifted copy.
	/// </summary>
	public static float[] GetSwitchFormation (int initLeaderNo, int curLeaderNo)
	{
		float[] formation;

		// Guild
		if (_isGuild)
		{
			switch (curLeaderNo)
			{
			case 0: formation = _formationT0.Clone() as float[]; break;
			case 1: formation = _formationT1.Clone() as float[]; break;
			case 2: formation = _formationT2.Clone() as float[]; break;
			case 3: formation = _formationT3.Clone() as float[]; break;
			case 4: formation = _formationT4.Clone() as float[]; break;
			case 5: formation = _formationT5.Clone() as float[]; break;
			case 6: formation = _formationT6.Clone() as float[]; break;
			case 7: formation = _formationT7.Clone() as float[]; break;
			case 8: formation = _formationT8.Clone() as float[]; break;
			case 9: formation = _formationT9.Clone() as float[]; break;
			default: formation = _formationX.Clone() as float[]; break;
			}
		}
		else
		{
			switch (curLeaderNo)
			{
			case 0: formation = _formationF0.Clone() as float[]; break;
			case 1: formation = _formationF1.Clone() as float[]; break;
			case 2: formation = _formationF2.Clone() as float[]; break;
			case 3: formation = _formationF3.Clone() as float[]; break;
			case 4: formation = _formationF4.Clone() as float[]; break;
			case 5: formation = _formationF5.Clone() as float[]; break;
			case 6: formation = _formationF6.Clone() as float[]; break;
			case 7: formation = _formationF7.Clone() as float[]; break;
			case 8: formation = _formationF8.Clone() as float[]; break;
			case 9: formation = _formationF9.Clone() as float[]; break;
			default: formation = _formationX.Clone() as float[]; break;
			}
		}

		return formation;
	}

	/// <summary>
	/// Even result slots come from the summon table for initLeaderNo and odd slots from the switch
	/// table for curLeaderNo, so two ten-entry tables give 20 slots. With both leaders at 0 outside
	/// guild mode, the result begins -0.5, 0, 1.5, 2, -2.5, -2.
	/// </summary>
	public static float[] GetMixFormation (int initLeaderNo, int curLeaderNo)
	{
		float[] switchFormation = GetSwitchFormation(initLeaderNo, curLeaderNo);
		float[] summonFormation = GetSummonFormation(initLeaderNo);
		
		float[] result = new float[switchFormation.Length + summonFormation.Length];
		for (int i = 0; i < result.Length; ++i)
		{
			if (i % 2 == 0)
			{
				result[i] = summonFormation[i / 2];
			}
			else
			{
				result[i] = switchFormation[i / 2];
			}
		}
		
		return result;
	}

	public static Vector3[] GetWorldLeftFormation (Vector3 worldPos, Vector3 worldDir, int initLeaderNo, int curLeaderNo, bool[] isDies, float[] baseAttackDists, out float[] fightAttackDists)
	{
		// The attack distances are read before GetWorldPoss runs, because that call overwrites the
		// local array in place. Each distance is the slot's depth behind the origin.
		Vector3[] localFormation = GetLeftFormation(initLeaderNo, curLeaderNo, isDies, baseAttackDists);

		int count = localFormation.Length;
		fightAttackDists = new float[count];
		for (int i = 0; i < count; ++i)
		{
			fightAttackDists[i] = -localFormation[i].z;
		}

		return GetWorldPoss(localFormation, worldPos, Quaternion.LookRotation(worldDir));
	}

	public static Vector3[] GetWorldRightFormation (Vector3 worldPos, Vector3 worldDir, int initLeaderNo, int curLeaderNo, bool[] isDies, float[] baseAttackDists, out float[] fightAttackDists)
	{
		Vector3[] localFormation = GetRightFormation(initLeaderNo, curLeaderNo, isDies, baseAttackDists);
		
		int count = localFormation.Length;
		fightAttackDists = new float[count];
		for (int i = 0; i < count; ++i)
		{
			fightAttackDists[i] = -localFormation[i].z;
		}
		
		return GetWorldPoss(localFormation, worldPos, Quaternion.LookRotation(worldDir));
	}

	/// <summary>
	/// Works in local space, with x across the line and z negative behind the origin. isDies must
	/// be at least as long as attackDists, and there can be at most 20 monsters, the length of the
	/// mixed table. The leader check only logs an error and carries on.
	/// </summary>
	private static Vector3[] GetLeftFormation (int initLeaderNo, int curLeaderNo, bool[] isDies, float[] attackDists)
	{
		int monsterCount = attackDists.Length;
		if (initLeaderNo > monsterCount)
		{
			Debug.LogError("Error!");
		}
		
		float[] starFormations = GetMixFormation(initLeaderNo, curLeaderNo);

		// X
		Vector3[] result = new Vector3[monsterCount];
		for (int i = 0; i < monsterCount; ++i)
		{
			// For example, offset 1.5 with spacing 1.2 gives x = 1.8, and an attack distance of 3
			// gives z = -3.
			result[i] = new Vector3(_minHorizontalDist * starFormations[i], 0f, -attackDists[i]);
		}

		// X
		int[] addHorizontalNums = new int[monsterCount];
		// Only odd (switch) slots move. Each dead odd slot with a smaller offset counts -1 and
		// each with a larger offset counts +1, so a slot drifts half a spacing toward each gap. A
		// slot never counts itself, since equal offsets add nothing.
		for (int i = 0; i < monsterCount; ++i)
		{
			addHorizontalNums[i] = 0;

			if (i % 2 == 0)
			{
				continue;
			}

			for (int j = 0; j < monsterCount; ++j)
			{
				if (j % 2 == 0)
				{
					continue;
				}

				if (!isDies[j])
				{
					continue;
				}

				if (starFormations[j] < starFormations[i])
				{
					addHorizontalNums[i]--;
				}

				if (starFormations[j] > starFormations[i])
				{
					addHorizontalNums[i]++;
				}
			}
		}

		for (int i = 0; i < monsterCount; ++i)
		{
			// Example: a slot at offset 0 with one dead odd slot at offset 2 gets +1 and moves 0.5
			// * 1.2 = 0.6 to the right at the default spacing.
			result[i].x += 0.5f * _minHorizontalDist * addHorizontalNums[i];
		}

		int aliveCount = 0;
		for (int i = 0; i < monsterCount; ++i)
		{
			if (!isDies[i])
			{
				++aliveCount;
			}
		}
		
		int[] aliveIndexs = new int[aliveCount];
		int curIndex = 0;
		for (int i = 0; i < monsterCount; ++i)
		{
			if (!isDies[i])
			{
				aliveIndexs[curIndex++] = i;
			}
		}

		// Walks the alive slots in index order, not depth order, and pushes each one at least
		// _minVerticalDist behind the previous alive slot, so the pushes cascade. Example: front z
		// = -1.0 and back z = -1.2 with spacing 0.45 give back z = -1.45. Dead slots keep their
		// depth.
		for (int i = 0; i < aliveCount - 1; ++i)
		{
			int front = aliveIndexs[i];
			int back = aliveIndexs[i+1];

			float distZ = result[back].z - result[front].z;
			if (-distZ < _minVerticalDist)
			{
				result[back].z = result[front].z - _minVerticalDist;
			}
		}

		// Guild
		if (_isGuild)
		{
			// isDead1st ends true only when every slot below 7 is dead; isDead2nd ends true only
			// when every slot below 15 is dead.
			bool isDead1st = true;
			bool isDead2nd = true;
			for (int i = 0; i < monsterCount; ++i)
			{
				if (i < 7 && !isDies[i])
				{
					isDead1st = false;
				}
				if (i < 15 && !isDies[i])
				{
					isDead2nd = false;
				}
			}

			// While any of the first 7 slots is alive, slots from 7 on move back one spacing.
			// While any of the first 15 is alive, slots from 15 on move back again, so they can
			// fall back two spacings in total.
			for (int i = 0; i < monsterCount; ++i)
			{
				if (!isDead1st && i >= 7)
				{
					result[i].z -= _minVerticalDist;
				}
				if (!isDead2nd && i >= 15)
				{
					result[i].z -= _minVerticalDist;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Mirrors the left layout by negating x; depths stay the same.
	/// </summary>
	private static Vector3[] GetRightFormation (int initLeaderNo, int curLeaderNo, bool[] isDies, float[] attackDists)
	{
		Vector3[] result = GetLeftFormation(initLeaderNo, curLeaderNo, isDies, attackDists);
		
		for (int i = 0; i < result.Length; ++i)
		{
			result[i].x *= -1;
		}
		
		return result;
	}

	/// <summary>
	/// Sets the helper transform to worldPos and worldQua, then converts each point. The input
	/// array is overwritten and returned, not copied.
	/// </summary>
	private static Vector3[] GetWorldPoss (Vector3[] localPoss, Vector3 worldPos, Quaternion worldQua)
	{
		_tempTrans.position = worldPos;
		_tempTrans.rotation = worldQua;

		for (int i = 0; i < localPoss.Length; ++i)
		{
			localPoss[i] = _tempTrans.TransformPoint(localPoss[i]);
		}

		return localPoss;
	}
}
