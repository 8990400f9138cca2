/*
 * Base MonoBehaviour for battle scenes. Awake switches the shared battle update type to custom
 * updates and applies the game speed. OnDestroy undoes this by resuming pauses, restoring time
 * scale 1, clearing pause data and the effect pool, and switching back to fixed updates.
 * Subclasses use the protected helpers to toggle components or roles and to gather effect and
 * sound names for preloading.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗启动基类
/// </summary>
public class PSBattleStart : MonoBehaviour
{
	protected virtual void Awake()
	{
		PSBattleCommon.curLayer = "null";
		PSBattleCommon.updateType = PauseObject.UpdateType.CustomUpdate;

        PauseController.ChangeTimeScale(PauseController.gameSpeed);
	}

	protected virtual void OnDestroy()
	{
		// All pauses are resumed before the time scale is reset and the pause data cleared.
		UnUltraTime.Resume();
		PauseController.ResumeGame();
        PauseController.ResumeBattle();
        PauseController.ChangeTimeScale(1.0f);
		PauseController.ClearAllData();
		// 删除特效对象池
		CsharpSingleton<PSEffectManager>.Instance.DestroyAllEffect();
		PSBattleCommon.updateType = PauseObject.UpdateType.FixedUpdate;
	}

	/// <summary>
	/// 载入GM工具
	/// </summary>
	protected void LoadGMTool()
	{
		GameObject obj = new GameObject("ToolBattleGM");
		obj.AddComponent<PSToolBattleGM>();
	}

	/// <summary>
	/// 设置引擎激活
	/// </summary>
	protected void SetEnable<T>(bool enable) where T : Behaviour
	{
		// Acts on the first active object of type T found in the scene. It does nothing if there
		// is none.
		T t = GameObject.FindObjectOfType<T>();
		if (null == t)
		{
			return;
		}

		t.enabled = enable;
	}

	/// <summary>
	/// 设置游戏物件激活
	/// </summary>
	protected void SetActive(List<PSBattleRole> listRole, bool active)
	{
		for (int i = 0; i < listRole.Count; i++)
		{
			PSBattleRole role = listRole[i];
			// Null entries in the role list are skipped.
			if (null == role)
			{
				continue;
			}
			role.gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// 增加特效预载列表
	/// </summary>
	protected void AddPreloadEffect(List<string> listFxPath, List<PSBattleRole> listRole)
	{
		for (int i = 0; i < listRole.Count; i++)
		{
			PSBattleRole role = listRole[i];
			if (null == role)
			{
				continue;
			}

			PSRoleEffectControl effectControl = role.GetComponent<PSRoleEffectControl>();
			if (null == effectControl)
			{
				continue;
			}

			// Roles without an effect control add nothing. The paths are merged into the caller's
			// list through AddRangeHash.
			ListHelper.AddRangeHash<string>(listFxPath, effectControl.GetFxPathList());
		}
	}

	/// <summary>
	/// 增加声音预载列表
	/// </summary>
	protected void AddPreloadAudio(List<string> listAudioName, List<PSBattleRole> listRole)
	{
		for (int i = 0; i < listRole.Count; i++)
		{
			PSBattleRole role = listRole[i];
			if (null == role)
			{
				continue;
			}

			PSRoleSoundControl roleSoundControl = role.GetComponent<PSRoleSoundControl>();
			if (null == roleSoundControl)
			{
				continue;
			}

			// Same merge as the effect preload, but for sound names.
			ListHelper.AddRangeHash<string>(listAudioName, roleSoundControl.GetSoundNameList());
		}
	}
}
