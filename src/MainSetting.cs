/*
 * Drives the player settings panel: it shows the profile (icon, frame, ID, guild, level, exp),
 * switches between sub-pages (hero info, CD key, settings, signature, account-binding form),
 * stores audio and action preferences in PlayerPrefs, and sends requests to the server. OnEnable
 * fills the views through Init, subscribes to server acknowledgement events and starts a
 * half-second clock timer. OnDisable undoes each of those, so the two must stay paired. Replies
 * for base info and head frame re-run Init, the wing reply refreshes only its toggle, and the
 * code-award reply opens the award panel or shows a tip.
 */
using System;
using UnityEngine;

public class MainSetting : MonoBehaviour
{
	#region View
	[SerializeField]
	private UITexture m_PlayerIcon = null;

	[SerializeField]
	private UITexture m_HeadFrame = null;

	[SerializeField]
	private UILabel m_LabelGuild = null;

	[SerializeField]
	private UILabel m_LabelID = null;

	[SerializeField]
	private UILabel m_LabelLv = null;

	[SerializeField]
	private UILabel m_LabelExp = null;

	[SerializeField]
	private GameObject m_IconSwitch = null;

	[SerializeField]
	private GameObject m_FrameSwitch = null;

	[SerializeField]
	private GameObject m_HeroInfoPage = null;

	[SerializeField]
	private GameObject m_CDKeyPage = null;

	[SerializeField]
	private GameObject m_SettingPage = null;

    [SerializeField]
    private GameObject m_SignSettingPage = null;

	[SerializeField]
	private UIInput m_InputSign = null;

	[SerializeField]
	private GameObject m_InfoAndCDkeyPage = null;

	[SerializeField]
	private UIInput m_InputCDKey = null;

	[SerializeField]
	private UIToggle m_ToggleSound = null;

	[SerializeField]
	private UIToggle m_ToggleMusic = null;

    [SerializeField]
    private UIToggle m_ToggleWing = null;

	[SerializeField]
	private UIToggle m_TogglePowerSaveMode = null;
		
	[SerializeField]
	private UIToggle m_ToggleLuanchAction = null;

	[SerializeField]
	private UIToggle m_ToggleDinnerAction = null;

	[SerializeField]
	private UIToggle m_ToggleFullAction = null;

	[SerializeField]
	private UILabel m_LabelCDKey = null;

	[SerializeField]
	private UI_CodeAward m_CodeAward = null;

	[SerializeField]
	private GameObject m_ButtonCDKey = null;

	[SerializeField]
	private GameObject m_ButtonAccountBinding = null;

    [SerializeField]
    private GameObject _fromRegister = null;

    [SerializeField]
    private UIInput _RegisterInputAccount;
    [SerializeField]
    private UIInput _RegisterInputPwd;
    [SerializeField]
    private UIInput _RegisterInputPwdProtection;    

	[SerializeField]
	UILabel m_LabelContact = null;

	[SerializeField]
	UILabel m_LabelPlayerName = null;

	[SerializeField]
	UILabel _systemTime = null;

	#endregion

	#region 生命周期方法
	/// <summary>
	/// Runs each time the panel is shown, so Init refreshes every view from current data before any
	/// server reply can reach a handler.
	/// </summary>
	private void OnEnable()
	{
		Init();
		
		// Every += here has a matching -= in OnDisable. Adding one without the other would leave
		// handlers attached while the panel is hidden and call them twice after it is re-enabled.
		MessageDispatcher.msgSetBaseInfoRes += OnMsgSetBase;
		MessageDispatcher.msgAckCodeAward += AckCDyKeyAward;
		MessageDispatcher.msgAckChangeShowWing += OnMsgChangeWing;
        MessageDispatcher.msgAckSetHeadFrame += OnMsgProcess;
		LoginData.Instance.DelegateSyrimexBindAccount += OnMsgRegister;   
		
		// The frame picker is closed on each opening, but the icon switch is not reset here.
		m_FrameSwitch.SetActiveEx(false);

		// The timer is bound by method name: the first call comes after 0.5s, then one every 0.5s.
		// Renaming ShowSystemTime without updating this string and the CancelInvoke string is not
		// caught by the compiler.
		InvokeRepeating("ShowSystemTime", 0.5f, 0.5f);
	}
	
	private void OnDisable()
	{
		MessageDispatcher.msgSetBaseInfoRes -= OnMsgSetBase;
		MessageDispatcher.msgAckCodeAward -= AckCDyKeyAward;
		MessageDispatcher.msgAckChangeShowWing -= OnMsgChangeWing;
        MessageDispatcher.msgAckSetHeadFrame -= OnMsgProcess;
		LoginData.Instance.DelegateSyrimexBindAccount -= OnMsgRegister;

		CancelInvoke("ShowSystemTime");
	}

	#endregion
	#region 初始化
	/// <summary>
	/// Also re-run from OnMsgSetBase and OnMsgProcess. When GetLevelupExp finds no row for the
	/// current level, it returns early and skips everything after that point: exp label, page
	/// visibility, button visibility and toggle states.
	/// </summary>
	private void Init()
	{
		m_PlayerIcon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetPlayerIcon(PlayerData.Instance.Head)), true);

		string frameName = DataLoad.Instance.GetHeadFrameName(PlayerData.Instance.HeadFrame);
		// No valid frame name for the stored HeadFrame id means the frame texture is hidden rather
		// than set.
		if (false == frameName.Valid()) {
			m_HeadFrame.SetActiveEx(false);
		} else {
			m_HeadFrame.SetActiveEx(true);
			m_HeadFrame.SetTextureEx(PSLoadPrefab.Instance.GetIcon(frameName), false);
		}
		m_LabelID.SetTextEx(PlayerData.Instance.RoleID.ToString());
		m_LabelGuild.SetTextEx(GuildData.Instance.GuildName);
		m_LabelLv.SetTextEx(DataLoad.Instance.GetClientTips("MainSetting1") + " : " + PlayerData.Instance.Level.ToString());
		LevelupExp dataLX = DataLoad.Instance.GetLevelupExp(PlayerData.Instance.Level);

		if (null == dataLX) {
			return;
		}

		// Shown as current over required exp, for example 350/1000.
		m_LabelExp.SetTextEx(PlayerData.Instance.RoleExp.ToString() + "/" + dataLX.ArrayExp.ToString());
		m_HeroInfoPage.SetActiveEx(true);
		m_CDKeyPage.SetActiveEx(false);
		m_SettingPage.SetActiveEx(false);
        m_SignSettingPage.SetActiveEx(false);
		m_ButtonCDKey.SetActiveEx(PSGameFunctionManager.openCode);
		m_LabelContact.SetActiveEx(PSGameFunctionManager.openContact);
		// The same two-flag condition is used in CloseSyrimexBindingForm and OnReturnLogin, so
		// changing it in one place should be mirrored in the others.
		m_ButtonAccountBinding.SetActiveEx(LoginData.Instance.IsSyrimexAccount && LoginData.Instance.IsOneKey);
		
		m_LabelPlayerName.SetTextEx(PlayerData.Instance.Name);

		if (PSGameFunctionManager.openContact) {
			// The configured text holds a literal backslash-n, which is turned into a real line
			// break here.
			m_LabelContact.SetTextEx(DataLoad.Instance.GetEnumGlobal("OptionContact").Text.Replace("\\n", "\n"));
		}

		SetMusic();
		SetWing();
		SetPowerSaveMode();
		// These three prefs use an inverted sense: 0 means on. GetInt returns 0 for a missing key,
		// so with no saved value all three toggles show on. After OnToggleLuanchAction(false)
		// stores 1, this line sets the toggle to false.
		m_ToggleLuanchAction.value = 0 == PlayerPrefs.GetInt("ProjectS_Luanch");
		m_ToggleDinnerAction.value = 0 == PlayerPrefs.GetInt("ProjectS_Dinner");
		m_ToggleFullAction.value = 0 == PlayerPrefs.GetInt("ProjectS_Action");
	}

	/// <summary>
	/// Copies the audio controller's current flags into the two toggles. It is called from Init and
	/// again from BtnSetting each time the settings page opens.
	/// </summary>
	private void SetMusic()
	{
		if (PSAudioController.isOpenMusic) {
			m_ToggleMusic.value = true;
		} else {
			m_ToggleMusic.value = false;
		}

		if (PSAudioController.isOpenSound) {
			m_ToggleSound.value = true;
		} else {
			m_ToggleSound.value = false;
		}
	}

    private void SetWing()
    {
		m_ToggleWing.value = PlayerData.Instance.ShowWing;
    }

	private void SetPowerSaveMode()
	{
		m_TogglePowerSaveMode.value = PSPerformanceSetting.isOpenPowerSaveMode;
	}

	#endregion

	#region 按钮

	/// <summary>
	/// 切换图标
	/// </summary>
	public void OnSwitchIcon()
	{
		m_IconSwitch.SetActiveEx(true);
	}

	/// <summary>
	/// 切换头像框
	/// </summary>
	public void OnSwitchFrame()
	{
		m_FrameSwitch.SetActiveEx(true);
	}

	/// <summary>
	/// 重新登录
	/// </summary>
	public void OnReturnLogin()
	{
		// The same condition that shows the binding button picks the MainSetting13 prompt instead
		// of MainSetting2.
		if (LoginData.Instance.IsSyrimexAccount && LoginData.Instance.IsOneKey) {
			SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("MainSetting13"), OnBoxReturnLogin, null);
		} else {
			SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("MainSetting2"), OnBoxReturnLogin, null);
		}
	}
	
	/// <summary>
	/// Logout happens only when the yes/no box returns true.
	/// </summary>
	private void OnBoxReturnLogin(bool value, object param)
	{
		if (true == value) {
			PlayerData.Instance.Logout();
		}
	}


	/// <summary>
	/// 系统设置
	/// </summary>
	public void OnSetting()
	{
	}

    public void OnClose()
    {
        gameObject.SetActive(false);
    }

	public void BtnCDKey () {
		m_HeroInfoPage.SetActiveEx(false);
		m_CDKeyPage.SetActiveEx(true);
		m_LabelCDKey.SetTextEx(DataLoad.Instance.GetClientTips("MainSetting3"));
		m_InputCDKey.value = string.Empty;
	}

	public void BtnYesOnCDKeyPage() {
		// Input counts as empty when it is blank or still equals the MainSetting3 prompt that
		// BtnCDKey writes into the label.
		if (m_InputCDKey.value.IsNullOrBlank() || m_InputCDKey.value.Equals(DataLoad.Instance.GetClientTips("MainSetting3"))) {
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("MainSetting4"), true);
			return ;
		}

		// The result comes back through AckCDyKeyAward. Nothing on this page changes until then.
		NetMsg.Instance.SendCDKey(m_InputCDKey.value);
	}

	public void BtnNoOnCDKeyPage() {
		m_CDKeyPage.SetActiveEx(false);
		m_HeroInfoPage.SetActiveEx(true);
	}

	public void BtnSyrimexBinding () {
		// Hides the whole info and CD-key container before opening the registration form over it.
		m_InfoAndCDkeyPage.SetActiveEx(false);

		InitRegister();
	}

	public void CloseSyrimexBindingForm () {
		CloseRegisterForm();

		m_InfoAndCDkeyPage.SetActiveEx(true);
		// Recomputed from the current LoginData flags when the form closes, including after a
		// successful binding.
		m_ButtonAccountBinding.SetActiveEx(LoginData.Instance.IsSyrimexAccount && LoginData.Instance.IsOneKey);
	}

    private void InitRegister()
    {
        _fromRegister.SetActiveEx(true);

        _RegisterInputAccount.value = string.Empty;
        _RegisterInputPwd.value = string.Empty;
        _RegisterInputPwdProtection.value = string.Empty;
    }

    public void OnBtnRegister_Register()
    {
        string account = _RegisterInputAccount.value;
        string pwd = _RegisterInputPwd.value;
		string pwdP = _RegisterInputPwdProtection.value;

        // Checks stop at the first field that fails. This method itself shows no message.
        if (!LoginData.Instance.VerifyAccount(account)) return;
        if (!LoginData.Instance.VerifyPwd(pwd)) return;
		if (!LoginData.Instance.VerifyPhoneNum(pwdP)) return;
        
        // Sends the protection field as the last argument, together with the platform user's uid
        // and the device id.
        NetMsg.Instance.SendRegisterPlatform(account, PlatformFactory.User.Uid, pwd, PlatformFactory.Framework.DeviceID, pwdP);		
    }

    public void CloseRegisterForm()
    {
        _fromRegister.SetActiveEx(false);
    }
	
	/// <summary>
	/// Raised through LoginData.DelegateSyrimexBindAccount. It shows the success tip, then closes
	/// the form and restores the info page.
	/// </summary>
	public void OnMsgRegister()
	{
		SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("MainSetting14"), true);

		CloseSyrimexBindingForm();
	}
	/// <summary>
	/// 系统界面
	/// </summary>
	public void BtnSetting () {
		m_InfoAndCDkeyPage.SetActiveEx(false);
		m_SettingPage.SetActiveEx(true);
		m_CDKeyPage.SetActiveEx(false);
		SetMusic();
	}
    
    public void BtnCloseOnSettingPage()
    {
        m_SettingPage.SetActiveEx(false);
        m_InfoAndCDkeyPage.SetActiveEx(true);
        m_HeroInfoPage.SetActiveEx(true);
    }

	/// <summary>
	/// Sound is stored as 1 for on and 0 for off, the opposite of the action prefs. NGUI's UI
	/// volume is set alongside the controller, and Save flushes the prefs at once.
	/// </summary>
	public void OnToggleSound(bool value) {
		if (true == value) {
			PSAudioController.OpenSound(true);
			NGUITools.soundVolume = PSBattleSetting.uiVolume;
			PlayerPrefs.SetInt("ProjectS_Sound", 1);
		} else {
			PSAudioController.OpenSound(false);
			NGUITools.soundVolume = 0;
			PlayerPrefs.SetInt("ProjectS_Sound", 0);
		}	
		PlayerPrefs.Save();
	}
	
	public void OnToggleMusic(bool value) {
		if (true == value) {
			PSAudioController.OpenMusic(true);
			PlayerPrefs.SetInt("ProjectS_Music", 1);
		} else {
			PSAudioController.OpenMusic(false);
			PlayerPrefs.SetInt("ProjectS_Music", 0);
		}
		
		PlayerPrefs.Save();
	}

    /// <summary>
    /// The request carries no value and the toggle is resynced by OnMsgChangeWing. The comparison
    /// stops a send when the toggle is only being set to the value PlayerData already holds, as
    /// SetWing does.
    /// </summary>
    public void OnToggleWing(bool value)
    {
        if (value != PlayerData.Instance.ShowWing)
        {
            NetMsg.Instance.SendChangeShowWing();
        }
    }

	/// <summary>
	/// Only the static flag is changed; nothing is written to PlayerPrefs here.
	/// </summary>
	public void OnTogglePowerSaveMode(bool value)
	{
		PSPerformanceSetting.isOpenPowerSaveMode = value;
	}

	/// <summary>
	/// Stores 0 for on to match the inverted read in Init. Unlike sound and music, no
	/// PlayerPrefs.Save follows.
	/// </summary>
	public void OnToggleLuanchAction(bool value) {
		if (true == value) {
			PlayerPrefs.SetInt("ProjectS_Luanch", 0);
		} else {
			PlayerPrefs.SetInt("ProjectS_Luanch", 1);
		}
	}
		
	public void OnToggleDinnerAction(bool value) {
		if (true == value) {
			PlayerPrefs.SetInt("ProjectS_Dinner", 0);
		} else {
			PlayerPrefs.SetInt("ProjectS_Dinner", 1);
		}
	}

	public void OnToggleFullAction(bool value) {
		if (true == value) {
			PlayerPrefs.SetInt("ProjectS_Action", 0);
		} else {
			PlayerPrefs.SetInt("ProjectS_Action", 1);
		}
	}

	public void closeAward() {
		m_CodeAward.SetActiveEx(false);
	}
	#endregion
	#region 消息回调

	/// <summary>
	/// The new head id is written locally first, so Init loads the matching icon.
	/// </summary>
	private void OnMsgSetBase(clientmsg.msgSetBaseInfoRes msg) {
		PlayerData.Instance.Head = (int)msg.head;
		Init();
	}

	private void AckCDyKeyAward(clientmsg.msgAckCodeAward msg) {
		// A result of 0 opens the award panel with the message. The listed error codes each show
		// their own tip, and any other code shows nothing.
		if (((int)msg.result) == 0) {
			m_CodeAward.SetActiveEx(true);
			m_CodeAward.Init(msg);
		}

		if (msg.result == clientmsg.ECodeAwardResult.eResult_Error_TimeLimit) {
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("MainSetting5"), true);
		}

		if (msg.result == clientmsg.ECodeAwardResult.eResult_Error_ReqTooFast) {
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("MainSetting6"), true);
		}

		if (msg.result == clientmsg.ECodeAwardResult.eResult_Error_Invalid) {
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("MainSetting7"), true);
		}

		if (msg.result == clientmsg.ECodeAwardResult.eResult_Error_CountLimit) {
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("MainSetting8"), true);
		}

		if (msg.result == clientmsg.ECodeAwardResult.eResult_Error_TypeLimit) {
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("MainSetting9"), true);
		}
	}

	private void ShowSystemTime()
	{
		// D2 pads each part to at least two digits, so 7 becomes 07 while the year keeps all its
		// digits. The trailing [-] is NGUI markup that ends the current colour.
		DateTime localTime = DateTimeHelper.Now;

		_systemTime.SetTextEx(
			StringHelper.FormatEx("{0:D2}/{1:D2}/{2:D2}    {3:D2}:{4:D2}:{5:D2}[-]", 
				localTime.Month, 
				localTime.Day,
				localTime.Year,
				localTime.Hour,
				localTime.Minute,
				localTime.Second
				)
			);
	}

	/// <summary>
	/// Returns 0 as "00", 5 as "05" and 42 as "42".
	/// </summary>
	private string SetShowMinutes(int minutes){
		if(minutes == 0 ){
			return "00";
		}else if(minutes <10){
			return "0" + minutes.ToString();
		}
		return minutes.ToString();
	}
	
	#endregion

	#region 个性签名
	public void BtnSignSetting() {
		m_SettingPage.SetActiveEx(false);
		m_SignSettingPage.SetActiveEx(true);

		// When the stored text is not valid, the input keeps whatever it held before.
		if (PlayerData.Instance.Decharation.Valid()) {
			m_InputSign.value = PlayerData.Instance.Decharation;
		}
	}

	public void BtnSignSettingClose() {
		m_SignSettingPage.SetActiveEx(false);
		m_SettingPage.SetActiveEx(true);
	}

	public void BtnSaveSign() {
		// The local value is updated before the send, and no reply is handled on this page.
		PlayerData.Instance.Decharation = m_InputSign.value;
		NetMsg.Instance.SendChangeDecharation(m_InputSign.value);
		m_SignSettingPage.SetActiveEx(false);
		m_SettingPage.SetActiveEx(true);
	}
	#endregion

    private void OnMsgChangeWing(clientmsg.msgAckChangeShowWing msg)
    {
        SetWing();
    }

    /// <summary>
    /// A head-frame reply re-runs the full Init so the new frame texture is loaded.
    /// </summary>
    private void OnMsgProcess(clientmsg.msgAckSetHeadFrame msg)
    {
        Init();
    }

	public void BtnChangeName()
	{
		SceneCommon.Instance.OpenChangePlayerName();
	}
}
