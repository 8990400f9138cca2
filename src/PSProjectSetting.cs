/*
 * Exposes the build's version string and version type as statics copied from Inspector fields in
 * Awake. It also maps the version type to the address of the version configuration file for that
 * type.
 */
using UnityEngine;

public class PSProjectSetting : MonoBehaviour
{
    [SerializeField]
    private string _version;
    [SerializeField]
    private VersionType _versionType;

    private static string _staticVersion;
    private static VersionType _staticVersionType;

    public static string version
    {
        get { return _staticVersion; }
    }

    public static string verifyVersionUrl
    {
        get
        {
            // Each listed type has its own address. Any other value returns the same address as
            // Inner231.
            switch (_staticVersionType)
            {
                case VersionType.Inner231:
                    return "http://203.0.113.10/Update1/VersionConfig.txt";
                case VersionType.BelrenixAppstore:
                    return "http://update-ios.example/VersionConfig.txt";
                case VersionType.BelrenixAndroid:
                    return "http://203.0.113.20:7777/HotUpdate/VersionConfig.txt";
                case VersionType.RenrenorEnglish:
                    return "http://203.0.113.30:7777/HotUpdate/VersionConfig.txt";
            }
            return "http://203.0.113.10/Update1/VersionConfig.txt";
        }
    }

    #region mono
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        GenerateStaticValue();
    }
    #endregion

    /// <summary>
    /// Until this runs, version is null and the type holds its zero value, so verifyVersionUrl
    /// answers for whatever that value maps to.
    /// </summary>
    private void GenerateStaticValue()
    {
        _staticVersion = _version;
        _staticVersionType = _versionType;
    }
}
