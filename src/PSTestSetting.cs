/*
 * Carries debug and test switches set in the Inspector and publishes them as static properties
 * that only this class can write. Awake keeps the object across scene loads and copies each field
 * once. Before then the properties read false, 0 or null, and Inspector edits made later in play
 * mode are not picked up.
 */
using UnityEngine;

public class PSTestSetting : MonoBehaviour
{
    #region 变量
   
    [SerializeField]
    private bool _isOpenClientGMCmd;
    [SerializeField]
    private bool _isSkipGuideForUser;
    [SerializeField]
    private bool _useOldLoginSystem;
    [SerializeField]
    private float _sdkInitDelay;
    [SerializeField]
    private bool _iphoneMode;
    [SerializeField]
    private bool _androidMode;
    [SerializeField]
    private bool _useDevelopTxt;
    /// <summary>
    /// The field defaults to an empty string, but the static DevelopTxtPath stays null until Awake
    /// copies it.
    /// </summary>
    [SerializeField]
    private string _developTxtPath = string.Empty;
    #endregion

    #region 属性

    public static bool IsOpenClientGMCmd { get; private set; }
    public static bool IsSkipGuideForUser { get; private set; }
    public static bool UseOldLoginSystem { get; private set; }
    public static float SdkInitDelay { get; private set; }
    public static bool IphoneMode { get; private set; }
    public static bool AndroidMode { get; private set; }
    public static bool UseDevelopTxt { get; private set; }
    public static string DevelopTxtPath { get; private set; }
    #endregion

    #region mono
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        GenerateStaticValue();
    }
    #endregion

    /// <summary>
    /// Each static property must have a matching line here, or it keeps its default value.
    /// </summary>
    private void GenerateStaticValue()
    {
        IsOpenClientGMCmd = _isOpenClientGMCmd;
        IsSkipGuideForUser = _isSkipGuideForUser;
        UseOldLoginSystem = _useOldLoginSystem;
        SdkInitDelay = _sdkInitDelay;
        IphoneMode = _iphoneMode;
        AndroidMode = _androidMode;
        UseDevelopTxt = _useDevelopTxt;
        DevelopTxtPath = _developTxtPath;
    }
}
