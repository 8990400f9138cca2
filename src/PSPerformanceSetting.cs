/*
 * Holds two effect-budget profiles, normal and power-save, set in the Inspector. Each budget is
 * exposed as a static property that reads from whichever profile the power-save flag selects.
 * Awake keeps the object across scene loads, restores the flag from PlayerPrefs and copies both
 * profiles into static fields. The getters dereference those fields, so they need this Awake to
 * have run first. Changing the flag through its setter persists it immediately, so the choice
 * survives restarts.
 */
using UnityEngine;

public class PSPerformanceSetting : MonoBehaviour
{
    [SerializeField]
    private PerformaceMode _normalMode;
    [SerializeField]
    private PerformaceMode _powerSaveMode;

    /// <summary>
    /// The static copies let getters work without a reference to the component. They stay null
    /// until Awake assigns them.
    /// </summary>
    private static PerformaceMode _staticNormalMode;
    private static PerformaceMode _staticPowerSaveMode;

    private static bool _isOpenPowerSaveMode;

    #region 属性
    public static bool isOpenPowerSaveMode
    {
        get
        {
            return _isOpenPowerSaveMode;
        }
        set
        {
            _isOpenPowerSaveMode = value;
            // The flag is stored as 1 or 0 under the key IsOpenPowerSaveMode. Save writes it out
            // immediately.
            PlayerPrefs.SetInt("IsOpenPowerSaveMode", _isOpenPowerSaveMode ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Every getter below follows the same pattern: it returns the power-save profile's value when
    /// the flag is on, otherwise the normal profile's value.
    /// </summary>
    public static int teamEffectNum
    {
        get
        {
            if (_isOpenPowerSaveMode)
            {
                return _staticPowerSaveMode.teamEffectNum;
            }
            return _staticNormalMode.teamEffectNum;
        }
    }

    public static int roleBuffEffectNum
    {
        get
        {
            if (_isOpenPowerSaveMode)
            {
                return _staticPowerSaveMode.roleBuffEffectNum;
            }
            return _staticNormalMode.roleBuffEffectNum;
        }
    }

    public static int roleBeHitEffectNum
    {
        get
        {
            if (_isOpenPowerSaveMode)
            {
                return _staticPowerSaveMode.roleBeHitEffectNum;
            }
            return _staticNormalMode.roleBeHitEffectNum;
        }
    }

    public static int rolePreAttackEffectNum
    {
        get
        {
            if (_isOpenPowerSaveMode)
            {
                return _staticPowerSaveMode.rolePreAttackEffectNum;
            }
            return _staticNormalMode.rolePreAttackEffectNum;
        }
    }

    public static int roleAttackEffectNum
    {
        get
        {
            if (_isOpenPowerSaveMode)
            {
                return _staticPowerSaveMode.roleAttackEffectNum;
            }
            return _staticNormalMode.roleAttackEffectNum;
        }
    }

    public static bool roleRunEffect
    {
        get
        {
            if (_isOpenPowerSaveMode)
            {
                return _staticPowerSaveMode.roleRunEffect;
            }
            return _staticNormalMode.roleRunEffect;
        }
    }

    public static bool roleWeaponEffect
    {
        get
        {
            if (_isOpenPowerSaveMode)
            {
                return _staticPowerSaveMode.roleWeaponEffect;
            }
            return _staticNormalMode.roleWeaponEffect;
        }
    }

    public static bool roleCommmonEffect
    {
        get
        {
            if (_isOpenPowerSaveMode)
            {
                return _staticPowerSaveMode.roleCommmonEffect;
            }
            return _staticNormalMode.roleCommmonEffect;
        }
    }

    public static bool bossShadowEffect
    {
        get
        {
            if (_isOpenPowerSaveMode)
            {
                return _staticPowerSaveMode.bossShadowEffect;
            }
            return _staticNormalMode.bossShadowEffect;
        }
    }

    public static bool sceneFog
    {
        get
        {
            if (_isOpenPowerSaveMode)
            {
                return _staticPowerSaveMode.sceneFog;
            }
            return _staticNormalMode.sceneFog;
        }
    }
    #endregion

    #region mono
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        // A missing key reads as 0, so the first run starts in normal mode.
        _isOpenPowerSaveMode = PlayerPrefs.GetInt("IsOpenPowerSaveMode") > 0;
        _staticNormalMode = _normalMode;
        _staticPowerSaveMode = _powerSaveMode;
    }
    #endregion

    /// <summary>
    /// This is plain serializable data. The int fields are effect counts and the bool fields are
    /// switches, both chosen per profile in the Inspector.
    /// </summary>
    [System.Serializable]
    private sealed class PerformaceMode
    {
        public int teamEffectNum;
        public int roleBuffEffectNum;
        public int roleBeHitEffectNum;
        public int rolePreAttackEffectNum;
        public int roleAttackEffectNum;
        public bool roleRunEffect;
        public bool roleWeaponEffect;
        public bool roleCommmonEffect;
        public bool bossShadowEffect;
        public bool sceneFog;
    }
}
