/*
 * Holds battle tuning values that are set on a scene component and exposes them through static
 * read-only properties. Awake marks the object to survive scene loads and copies every serialized
 * field into a matching static field. Until some instance has woken, the static getters return the
 * type defaults (false or 0), and the last instance to wake overwrites the values. The two PvP
 * ratio properties also scale with an average level that other code pushes in through a write-only
 * property.
 */
using UnityEngine;

public class PSBattleSetting : MonoBehaviour
{
    [SerializeField] private bool _testMode;
    [SerializeField] private bool _alwaysShowTalk;
    /// <summary>
    /// This is the base PvP HP multiplier. pvpHpRatio adds _pvpHpRatioAdd once for every point of
    /// the average level set through pvpAllRoleAverageLevel.
    /// </summary>
    [SerializeField] private float _pvpHpRatio = 1.6f;
    [SerializeField] private float _pvpHpRatioAdd;
    [SerializeField] private float _pvpCureRatio = 1.6f;
    [SerializeField] private float _pvpCureRatioAdd;
    [SerializeField] private float _changeJobCd = 3.6f;
    [SerializeField] private bool _openUltraDrawing;
    [SerializeField] private float _arenaMinVerticalDist = 0.8f;
    [SerializeField] private float _arenaMinHorizontalDist = 1.6f;
    [SerializeField] private float _ectypeMinVerticalDist = 0.45f;
    [SerializeField] private float _ectypeMinHorizontalDist = 1.2f;
    [SerializeField] private float _ectypeEndSessionMinTime = 0.1f;
    [SerializeField] private float _ectypeEndSessionMaxTime = 2.4f;

    /// <summary>
    /// The Range attribute only limits the Inspector slider to 0–2. Nothing clamps the copied
    /// static value.
    /// </summary>
    [SerializeField, Range(0, 2)] private float _uiVolume = 1f;
    [SerializeField, Range(0, 2)] private float _soundVolume = 1f;
    [SerializeField, Range(0, 2)] private float _musicVolume = 1f;

    private static bool _staticTestMode;
    private static bool _staticAlwayShowTalk;
    private static float _staticPvpHpRatio;
    private static float _staticPvpHpRatioAdd;
    private static float _staticPvpCureRatio;
    private static float _staticPvpCureRatioAdd;
    private static float _staticChangeJobCd;
    private static bool _staticOpenUltraDrawing;
    private static float _staticArenaMinVerticalDist;
    private static float _staticArenaMinHorizontalDist;
    private static float _staticEctypeMinVerticalDist;
    private static float _staticEctypeMinHorizontalDist;
    private static float _staticEctypeEndSessionMinTime;
    private static float _staticEctypeEndSessionMaxTime;
    private static float _staticUiVolume;
    private static float _staticSoundVolume;
    private static float _staticMusicVolume;

    /// <summary>
    /// This is written only through the pvpAllRoleAverageLevel setter. It stays 0 until set, so
    /// until then both ratios equal their base values.
    /// </summary>
    private static int _pvpAllRoleAverageLevel;

    #region 属性
    /// <summary>
    /// The result is linear in the average level. With a base of 1.6, an add of 0.02 and an average
    /// level of 30, this returns 1.6 + 0.02 × 30 = 2.2.
    /// </summary>
    public static float pvpHpRatio
    {
        get
        {
            return _staticPvpHpRatio + _staticPvpHpRatioAdd * _pvpAllRoleAverageLevel;
        }
    }

    /// <summary>
    /// This uses the same linear form as pvpHpRatio, with the cure base and its per-level
    /// increment.
    /// </summary>
    public static float pvpCureRatio
    {
        get
        {
            return _staticPvpCureRatio + _staticPvpCureRatioAdd * _pvpAllRoleAverageLevel;
        }
    }
    #endregion

    #region mono
    /// <summary>
    /// The static getters are only valid once this copy has run, so nothing should read them before
    /// some instance's Awake.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        GenerateStaticValue();
    }
    #endregion

    #region 客户端GM
    public static bool alwayShowTalk
    {
        get
        {
            return _staticAlwayShowTalk;
        }
    }

    public static bool testMode
    {
        get
        {
            return _staticTestMode;
        }
    }

    public static float changeJobCd
    {
        get { return _staticChangeJobCd; }
    }

    public static bool openUltraDrawing
    {
        get { return _staticOpenUltraDrawing; }
    }
    #endregion

    #region 私有方法
    /// <summary>
    /// This is a one-to-one copy. A new serialized setting needs both a static field and a line
    /// here, or its getter keeps returning the default.
    /// </summary>
    private void GenerateStaticValue()
    {
        _staticTestMode = _testMode;
        _staticAlwayShowTalk = _alwaysShowTalk;
        _staticPvpHpRatio = _pvpHpRatio;
        _staticPvpHpRatioAdd = _pvpHpRatioAdd;
        _staticPvpCureRatio = _pvpCureRatio;
        _staticPvpCureRatioAdd = _pvpCureRatioAdd;
        _staticChangeJobCd = _changeJobCd;
        _staticOpenUltraDrawing = _openUltraDrawing;
        _staticArenaMinVerticalDist = _arenaMinVerticalDist;
        _staticArenaMinHorizontalDist = _arenaMinHorizontalDist;
        _staticEctypeMinVerticalDist = _ectypeMinVerticalDist;
        _staticEctypeMinHorizontalDist = _ectypeMinHorizontalDist;
        _staticEctypeEndSessionMinTime = _ectypeEndSessionMinTime;
        _staticEctypeEndSessionMaxTime = _ectypeEndSessionMaxTime;
        _staticUiVolume = _uiVolume;
        _staticSoundVolume = _soundVolume;
        _staticMusicVolume = _musicVolume;
    }
    #endregion

    #region 战斗强制转换框行为距离
    /// <summary>
    /// 竞技场纵向最低距离
    /// </summary>
    public static float arenaMinVerticalDist
    {
        get { return _staticArenaMinVerticalDist; }
    }

    /// <summary>
    /// 竞技场横向最低距离
    /// </summary>
    public static float arenaMinHorizontalDist
    {
        get { return _staticArenaMinHorizontalDist; }
    }

    /// <summary>
    /// 副本纵向最低距离
    /// </summary>
    public static float ectypeMinVerticalDist
    {
        get { return _staticEctypeMinVerticalDist; }
    }

    /// <summary>
    /// 副本横向最低距离
    /// </summary>
    public static float ectypeMinHorizontalDist
    {
        get { return _staticEctypeMinHorizontalDist; }
    }

    /// <summary>
    /// 副本结束战场距离最低时间
    /// </summary>
    public static float ectypeEndSessionMinTime
    {
        get { return _staticEctypeEndSessionMinTime; }
    }

    /// <summary>
    /// 副本结束战场距离最高时间
    /// </summary>
    public static float ectypeEndSessionMaxTime
    {
        get { return _staticEctypeEndSessionMaxTime; }
    }
    #endregion

    #region 声音相关
    /// <summary>
    /// UI音量
    /// </summary>
    public static float uiVolume
    {
        get { return _staticUiVolume; }
    }

    /// <summary>
    /// 音效音量
    /// </summary>
    public static float soundVolume
    {
        get { return _staticSoundVolume; }
    }

    /// <summary>
    /// 背景音乐音量
    /// </summary>
    public static float musicVolume
    {
        get { return _staticMusicVolume; }
    }
    #endregion

    #region 平衡CD属性相关
    /// <summary>
    /// 竞技场英雄平均等级
    /// </summary>
    public static int pvpAllRoleAverageLevel
    {
        // This property is write-only. Set it before reading pvpHpRatio or pvpCureRatio so they
        // use the current average level.
        set { _pvpAllRoleAverageLevel = value; }
    }
    #endregion

}
