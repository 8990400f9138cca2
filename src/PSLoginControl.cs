/*
 * Stages a scripted arena scene. On Start it slows time, mutes sound and spawns three allied roles
 * and a boss through PSArenaCommon. It then schedules each ally to fire one of two skills at
 * random on a repeating timer. Each frame, Update swings the battle camera back and forth around
 * _rotatePoint, slowing near the ends of the angle range. OnDestroy removes the roles from
 * PlayerData's retinue list, restores time scale and sound, destroys effects and tears down the
 * PSArenaCommon singleton.
 */
using UnityEngine;
using clientmsg;
using CodeStage.AntiCheat.ObscuredTypes;

public class PSLoginControl : MonoBehaviour
{
    const float ANGLE_SLOW_RATIO = 0.618f;

    /// <summary>
    /// Offset added to each role index to form its retinue key, e.g. role 2 becomes 90002 and the
    /// boss 90010. GenerateRole and RemoveRole must use the same offset.
    /// </summary>
    const int RETINUE_INIT_INDEX = 90000;

    [SerializeField]
    private Transform _rotatePoint;
    [SerializeField]
    private float _rotateSpeed;
    [SerializeField]
    private Vector2 _rotateAngleRange;

    private PSArenaCommon _arenaCommon = CsharpSingleton<PSArenaCommon>.Instance;

    private PSBattleCamera _battleCamera;
    private PSBattleRole _role0;
    private PSBattleRole _role1;
    private PSBattleRole _role2;
    private PSBattleRole _roleBoss;

    private float _curAngle;
    private float _midAngle;
    private float _halfAngle;
    private float _curRotateSpeed;
    
    private bool isOpenSound = false;

    private void Awake()
    {
        _arenaCommon.ectypeType = EctypeType.Arena;

        // 获取摄像机。
        _battleCamera = FindObjectOfType<PSBattleCamera>();

        _curRotateSpeed = _rotateSpeed;

        // Midpoint and half-width of the range. E.g., a range of (-30, 30) gives 0 and 30, and
        // _curAngle starts at 0.
        _midAngle = 0.5f * (_rotateAngleRange.y + _rotateAngleRange.x);
        _halfAngle = 0.5f * (_rotateAngleRange.y - _rotateAngleRange.x);
    }

    private void Start()
    {
        PauseController.ChangeTimeScale(0.2f);

        isOpenSound = PSAudioController.isOpenSound;
        // The previous sound setting is kept so OnDestroy can restore it.
        PSAudioController.OpenSound(false);

        Transform l = CsharpSingleton<PSArenaCommon>.Instance.leftCenterPoint;
        Transform r = CsharpSingleton<PSArenaCommon>.Instance.rightCenterPoint;

        l.parent = transform;
        r.parent = transform;

        l.position = new Vector3(-1, 0, 0);
        r.position = new Vector3(-8, 0, 0);

        _role0 = GenerateRole(0, 
            10297, 
            "SWQjiben",
            true,
            90005, 90007);
        // Any role that fails to build ends Start early, which skips later roles and every skill
        // timer. OnDestroy still clears whatever was registered.
        if (null == _role0)
        {
            return;
        }
        _role0.rolePos = new Vector3(-3.16f, -0.1f, 1.21f);
        _role0.transform.eulerAngles = new Vector3(0, -115f, 0);

        _role1 = GenerateRole(1,
            10137,
            "DZcisha",
            true,
            90001, 90002);
        if (null == _role1)
        {
            return;
        }
        _role1.rolePos = new Vector3(-1.14f, -1.1f, -2.55f);
        _role1.transform.eulerAngles = new Vector3(0, -100.0f, 0);

        _role2 = GenerateRole(2,
            10209,
            "LRsheji",
            true,
            90003, 90004);
        if (null == _role2)
        {
            return;
        }
        _role2.rolePos = new Vector3(0.96f, -0.6f, 2.68f);
        _role2.transform.eulerAngles = new Vector3(0, -130f, 0);

        // The boss uses index 10 and no skill ids and sits on the right side. It plays Fly and
        // then locks its animation.
        _roleBoss = GenerateRole(10,
            10209,
            "TYaonikexiya",
            false);
        if (null == _roleBoss)
        {
            return;
        }
        _roleBoss.rolePos = new Vector3(-10, 0, -5);
        _roleBoss.transform.eulerAngles = new Vector3(10.5f, 45f, 0);
        _roleBoss.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        _roleBoss.roleAnim.Play("Fly");
        //隐藏影子，选择更好看的角度
        _roleBoss.StopUnLifeEffect("ShadowQuad");
        _roleBoss.LockAnim();

        // The first skill fires after 0.6, 1.2 and 1.8 seconds, then repeats every 3.4, 4.2 and
        // 3.7 seconds.
        InvokeRepeating("RandomPlayRole0Skill", 0.6f, 3.4f);
        InvokeRepeating("RandomPlayRole1Skill", 1.2f, 4.2f);
        InvokeRepeating("RandomPlayRole2Skill", 1.8f, 3.7f);
    }

    private void OnDestroy()
    {
        RemoveRole(0); 
        RemoveRole(1); 
        RemoveRole(2);
        RemoveRole(10);

        PauseController.ChangeTimeScale(1.0f);

        CsharpSingleton<PSEffectManager>.Instance.DestroyAllEffect();

        PSAudioController.OpenSound(isOpenSound);
        PSAudioController.UnLoadAllAudio();

        CsharpSingleton<PSArenaCommon>.Destroy();
    }

    private void Update()
    {
        // Speed flips sign only once the angle has passed an end of the range, so the camera
        // overshoots slightly before turning back.
        if (_curAngle < _rotateAngleRange.x)
        {
            _curRotateSpeed = _rotateSpeed;
        }
        else if (_curAngle > _rotateAngleRange.y)
        {
            _curRotateSpeed = -_rotateSpeed;
        }

        float angleRatio = 1;
        // Full speed holds within 0.618 of the half-width from the midpoint, then tapers linearly
        // toward the edge. The ratio is clamped to at least 0.1, so the camera still reaches and
        // passes the end. E.g., for range (-30, 30) at angle 25: 1 - (25 - 18.54) / 11.46 is about
        // 0.44.
        float deltaAngle = Mathf.Abs(_curAngle - _midAngle) - ANGLE_SLOW_RATIO * _halfAngle;
        if (deltaAngle > 0)
        {
            angleRatio = 1 - deltaAngle / ((1-ANGLE_SLOW_RATIO) * _halfAngle);
            angleRatio = Mathf.Clamp(angleRatio, 0.1f, 1);
        }
        float dAngle = _curRotateSpeed * angleRatio * Time.deltaTime;
        _curAngle += dAngle;

        _battleCamera.transform.RotateAround(_rotatePoint.position, Vector3.up, dAngle);
    }

    private void RandomPlayRole0Skill()
    {
        if (null == _role0)
        {
            return;
        }
        // With ints, Random.Range excludes the upper bound, so index is 0 or 1. This picks one of
        // the two skills given to this role in Start.
        int index = Random.Range(0, 2);
        int skillId = (0 == index ? 90005 : 90007);
        _role0.ForceUseSkill(skillId);
    }

    private void RandomPlayRole1Skill()
    {
        if (null == _role1)
        {
            return;
        }
        int index = Random.Range(0, 2);
        int skillId = (0 == index ? 90001 : 90002);
        _role1.ForceUseSkill(skillId);
    }

    private void RandomPlayRole2Skill()
    {
        if (null == _role2)
        {
            return;
        }
        int index = Random.Range(0, 2);
        int skillId = (0 == index ? 90003 : 90004);
        _role2.ForceUseSkill(skillId);
    }

    private PSBattleRole GenerateRole(int index, int jobId, string prefabName, bool isLeft, params int[] skillIds)
    {
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        if (null == job)
        {
            return null;
        }

        CHero hero = new CHero();
        hero.Index = index + RETINUE_INIT_INDEX;
        hero.Profession = jobId;
        hero.Level = 1;
        // Each id that passes FightSkill.ValidSkillId is added with value 0; other ids are
        // skipped.
        for (int i = 0; i < skillIds.Length; i++)
        {
            if (FightSkill.ValidSkillId(skillIds[i]))
            {
                hero.SkillDict.Add(skillIds[i], 0);
            }
        }

        PlayerData.Instance.ParseAttribute(hero, null, true);

        // The hero is registered before the model loads. A later failure leaves the entry in
        // RetinueList until RemoveRole clears it in OnDestroy.
        PlayerData.Instance.RetinueList.Add(hero.Index, hero);

        GameObject model = GetModel(prefabName);
        if (null == model)
        {
            return null;
        }

        GameObject role = null;
        if (isLeft)
        {
            role = _arenaCommon.AddLeftBattler(model, hero.Index, false, PlayerData.Instance, 0ul, true);
        }
        else
        {
            role = _arenaCommon.AddRightBattler(model, hero.Index, false, PlayerData.Instance, 0ul, true);
        }

        if (null == role)
        {
            return null;
        }

        PSBattleRole battleRole = role.GetComponent<PSBattleRole>();
        if (null == battleRole)
        {
            return null;
        }
        battleRole.InitHp(120000000, 120000000);
        battleRole.EnterBattleScene();
        return battleRole;
    }

    private void RemoveRole(int index)
    {
        // Checking first lets roles that were never created, e.g. after an early return in Start,
        // be skipped.
        if (PlayerData.Instance.RetinueList.ContainsKey(index + RETINUE_INIT_INDEX))
        {
            PlayerData.Instance.RetinueList.Remove(index + RETINUE_INIT_INDEX);
        }
    }

    private GameObject GetModel(string prefabName)
    {
        GameObject prefab = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(prefabName) as GameObject;
        if (null == prefab)
        {
            return null;
        }
        // Renaming drops the "(Clone)" suffix Unity adds on Instantiate, so the object carries the
        // plain prefab name.
        prefab.name = prefabName;
        return prefab;
    }
}
