extern alias server;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The start, the login, the create role, the guide, the settings, the notifications and the messages.
public class StartTests
{
    // How many shown tips read text.
    static int Tips(string text) =>
        EngineHost.Find("SceneCommon/m_GameTipsCamera").GetComponentsInChildren<UILabel>().Count(l => l.text == text);

    static string Text(string path) => Play.Get<UILabel>(path).text;

    // What the program (and the server stand-in, in the same process) writes while act runs.
    static string Log(Action act, bool errors = false)
    {
        TextWriter old = errors ? Console.Error : Console.Out;
        var log = new StringWriter();
        if (errors) Console.SetError(log); else Console.SetOut(log);
        try { act(); }
        finally { if (errors) Console.SetError(old); else Console.SetOut(old); old.Write(log); }
        return log.ToString();
    }

    // Log out as the settings (the player's head) do: the confirmation box, then yes.
    static void Logout()
    {
        Play.Run("click PlayerIcon", "call MainSetting OnReturnLogin", "call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => Play.Find("Login/m_SyrimexLogin") != null && UnityEngine.Object.FindObjectOfType<MainCity>() == null), "back at the login scene");
    }

    static void LoginToServerList(string account)
    {
        Play.Run("call Login/m_SyrimexLogin InitLoginForm", "type Login/m_SyrimexLogin/_LoginInputAccount " + account,
            "type Login/m_SyrimexLogin/_LoginInputPwd pw", "call Login/m_SyrimexLogin OnBtnLogin_Login");
        Assert.True(Play.Until(() => Play.Find("Login/m_ServerForm") != null), "the server list shows");
    }

    // A new account on the new-role seed: log out, log in, enter the game, choose the camp and profession; leaves the name input.
    static void ToProfessionSelect()
    {
        Play.InCity();
        server::Program.Start("stubs/GameServer/seed-newrole.json");
        Logout();
        LoginToServerList("newbie");
        Play.Run("call Login OnBtnEnterGame");
        Assert.True(Play.Until(() => UnityEngine.Object.FindObjectOfType<UI_CreateRole>() != null), "the create-role scene opens");
        Play.Run("wait 3", "call UI_CreateRole OnBtnLM", "wait 2");
        Assert.NotNull(Play.Find("UI_CreateRole/_LMTip")); // the camp's notice
        Assert.Null(Play.Find("UI_CreateRole/_BLTip")); // not the other camp's
        Play.Run("call UI_CreateRole OnConfirmClick", "wait 2");
        Assert.NotNull(Play.Find("_ProSelect"));
        // the Alliance starts on its profession type 4, chosen as its row comes into view (a drag down the list)
        Play.Run("drag _ProSelect/_GridToggles/panel 0 200");
        Assert.Equal("Sorcerer", Text("_ProSelect/_LabelProName"));
        Play.Run("call _ProSelect/_GridToggles/itemParent/itemPrefab(Clone) OnToggle true");
    }

    // Back to the sample seed's role in the main city.
    static void BackToSampleRole()
    {
        server::Program.Start(null);
        if (UnityEngine.Object.FindObjectOfType<MainCity>() != null) Logout();
        Play.InCity();
        Assert.Equal("Hero", PlayerData.Instance.Name);
    }

    [Fact]
    public void LoginReachesTheMainCityWithTheSeedsRole()
    {
        Play.InCity();
        Assert.Equal("Hero", PlayerData.Instance.Name);
        Assert.Equal(50000, (int)PlayerData.Instance.Money);
    }

    [Fact]
    public void StartLoadsConfigAndTablesAndTheLoginSceneListsTheServers()
    {
        Play.InCity();
        Assert.Equal("127.0.0.1", CsharpSingleton<LoaderManager>.Instance.CenterServerIP);
        Assert.Equal(17000, CsharpSingleton<LoaderManager>.Instance.CenterServerPort);
        Assert.Equal("Loading...", CsharpSingleton<DataLoad>.Instance.GetClientTips("Loading"));
        Assert.Equal(11001, CsharpSingleton<DataLoad>.Instance.GetGuide(11000).Next);
        Assert.NotNull(CsharpSingleton<DataLoad>.Instance.GetLevelupExp(1));
        Logout();
        Assert.Equal("Last account: tester", Text("Login/m_SyrimexLogin/_LoginLabelTip"));
        LoginToServerList("tester");
        Assert.Equal("Local 1", Text("Login/m_ServerName"));
        Assert.Equal(17000u, CsharpSingleton<LoginData>.Instance.GetServer(1).server_port);
        Play.Run("call Login OnBtnEnterGame");
        Assert.True(Play.Until(() => UnityEngine.Object.FindObjectOfType<MainCity>() != null), "the main city opens");
    }

    [Fact]
    public void LoginRefusesAnEmptyOrWrongAccountOrPasswordWithItsTip()
    {
        Play.InCity();
        Logout();
        int account = Tips("Please enter your account."), pwd = Tips("Please enter your password.");
        Play.Run("call Login/m_SyrimexLogin InitLoginForm", "type Login/m_SyrimexLogin/_LoginInputAccount", "type Login/m_SyrimexLogin/_LoginInputPwd pw",
            "call Login/m_SyrimexLogin OnBtnLogin_Login", "type Login/m_SyrimexLogin/_LoginInputAccount tester", "type Login/m_SyrimexLogin/_LoginInputPwd",
            "call Login/m_SyrimexLogin OnBtnLogin_Login", "wait 1");
        Assert.Equal(account + 1, Tips("Please enter your account."));
        Assert.Equal(pwd + 1, Tips("Please enter your password."));
        Assert.Null(Play.Find("Login/m_ServerForm"));
        int wrong = Tips("Wrong account or password.");
        server::Program.Push("msgLoginPlatformRes", "{\"result\":\"Error_AccountOrPassword\"}"); // the server refuses a wrong password
        Assert.True(Play.Until(() => Tips("Wrong account or password.") > wrong));
        Play.InCity();
    }

    // A forgotten password is set anew for the device and logs in with it; a new account registers and is logged in.
    [Fact]
    public void AForgottenPasswordIsSetAnewAndANewAccountRegisters()
    {
        Play.InCity();
        Logout();
        int changed = Tips("Password changed."), registered = Tips("Registered successfully.");
        Play.Run("call Login/m_SyrimexLogin InitLoginForm", "type Login/m_SyrimexLogin/_LoginInputAccount tester", "call Login/m_SyrimexLogin OnBtnLogin_ForgotPwd");
        Assert.True(Play.Until(() => Play.Find("Login/m_SyrimexLogin/_fromSetNewPwd") != null), "the new password's form");
        Play.Run("type Login/m_SyrimexLogin/_SetNewPwd1Input newpw1", "type Login/m_SyrimexLogin/_SetNewPwd2Input newpw1", "call Login/m_SyrimexLogin OnBtnSNP_SubmitSetPwd");
        Assert.True(Play.Until(() => Tips("Password changed.") > changed && Play.Find("Login/m_ServerForm") != null), "changed and logged in");
        Play.Run("call Login OnBtnEnterGame");
        Assert.True(Play.Until(() => UnityEngine.Object.FindObjectOfType<MainCity>() != null), "the main city opens");
        Logout();
        Play.Run("call Login/m_SyrimexLogin OnBtnLogin_ToRegisterForm", "type Login/m_SyrimexLogin/_RegisterInputAccount newguy1", "type Login/m_SyrimexLogin/_RegisterInputPwd pw1234",
            "type Login/m_SyrimexLogin/_RegisterInputPwdProtection 13800000000", "call Login/m_SyrimexLogin OnBtnRegister_Register");
        Assert.True(Play.Until(() => Tips("Registered successfully.") > registered && Play.Find("Login/m_ServerForm") != null), "registered and logged in");
        Play.InCity();
    }

    [Fact]
    public void CreateRoleRefusesAnEmptyNameThenANamedRoleReachesTheMainCity()
    {
        try
        {
            ToProfessionSelect();
            // a tap on another profession's tab (the list's second row) shows its one model in place of the first
            Assert.DoesNotContain("Exception", Log(() => Play.Run("wait 0.5", "click _ProSelect/_GridToggles/itemParent/itemPrefab(Clone)#2/_Toggle", "wait 0.5"), true));
            Assert.Equal(new[] { "mage(Clone)" }, UnityEngine.Object.FindObjectsOfType<PSBattleRole>().Select(r => r.name));
            int tips = Tips("Please enter a name for your hero.");
            string log = Log(() => Play.Run("call _ProSelect OnBtnCreate", "wait 1"));
            Assert.Equal(tips + 1, Tips("Please enter a name for your hero."));
            Assert.DoesNotContain("msgCreatRole", log);
            log = Log(() =>
            {
                Play.Run("type _ProSelect/_InputName Aldric", "call _ProSelect OnBtnCreate");
                Assert.True(Play.Until(() => UnityEngine.Object.FindObjectOfType<MainCity>() != null), "the main city opens");
            });
            Assert.Contains("<- msgCreatRole {\"job_type\":2,\"name\":\"Aldric\",\"camp\":\"ENUM_CAMPTYPE_LM\"}", log);
            Assert.Equal(1002u, (uint)PlayerData.Instance.RoleID);
            Assert.Null(UnityEngine.Object.FindObjectOfType<UI_CreateRole>());
        }
        finally { BackToSampleRole(); }
    }

    [Fact]
    public void GuideStartsAfterANewRoleAndRecordsItsSteps()
    {
        try
        {
            ToProfessionSelect();
            // a step left running by an earlier login of the sample role would hold the new one back
            CsharpSingleton<GuideAgent>.Instance.Hide();
            string log = Log(() =>
            {
                Play.Run("type _ProSelect/_InputName Aldric", "call _ProSelect OnBtnCreate");
                Assert.True(Play.Until(() => UnityEngine.Object.FindObjectOfType<MainCity>() != null), "the main city opens");
                Assert.True(Play.Until(() => CsharpSingleton<GuideAgent>.Instance.CurrentGuide == 11000, 20), "the first step starts");
                Play.Run("wait 1");
            });
            Assert.Equal("{11000}", PlayerData.Instance.GetExtraData(1));
            Assert.Contains("\"newbie_guide\":{\"key\":1,\"value\":\"{11000}\"}", log);
            Assert.True(Play.Until(() => Text("UI_Guide/m_Guide/m_LabelTalk") == "Welcome to the kingdom! The forest needs your heroes."), "the talk is typed");
            // a talk step ends on a tap anywhere, a hand step only on its own button; its hand shows once its text is typed
            Play.Run("call UI_Guide OnBtnNext", "wait 1", "call UI_Guide OnBtnNext");
            Assert.Equal(11001, CsharpSingleton<GuideAgent>.Instance.CurrentGuide);
            Assert.True(Play.Until(() => Play.Find("UI_Guide/m_Guide/m_Hand") != null), "the hand shows");
            Play.Tap("zhucheng_fuben"); // the dungeon building: the world map opens
            Assert.True(Play.Until(() => Play.Find("UI_WorldMapControl") != null), "the world map opens");
            Assert.Equal(0, CsharpSingleton<GuideAgent>.Instance.CurrentGuide);
            Assert.Equal("{11000}{11001}", PlayerData.Instance.GetExtraData(1));
            Assert.Null(Play.Find("UI_Guide/m_Guide"));
            Play.Run("call UI_WorldMapControl OnReturnBtnClick");
            Assert.True(Play.Until(() => UnityEngine.Object.FindObjectOfType<MainCity>() != null), "back to the city");
        }
        finally { BackToSampleRole(); }
    }

    // A step's hand and talk go with the guide's mask when the step ends (the city's Battle step, its building tapped).
    [Fact]
    public void GuideHandAndTalkLeaveWhenTheStepEnds()
    {
        Play.InCity();
        const string talk = "Tap Battle to march into the forest.";
        string[] Guide() => Play.Find("UI_Guide").GetComponentsInChildren<Transform>().Select(t => t.GetComponent<UILabel>()?.text ?? t.name).ToArray(); // what shows: labels by text
        Assert.True(Play.Until(() => Play.Find("MainCity") != null, 20), "the city's look-around is over");
        CsharpSingleton<GuideAgent>.Instance.Hide(); // a step left running
        CsharpSingleton<GuideAgent>.Instance.StartGuide(11001, true); // the Battle step, as the city resumes a step left off
        Assert.True(Play.Until(() => Guide().Contains("m_Hand") && Guide().Contains(talk)), "the hand and the talk show");
        Play.Tap("zhucheng_fuben");
        Assert.True(Play.Until(() => Play.Find("UI_WorldMapControl") != null), "the world map opens");
        Assert.DoesNotContain("m_Hand", Guide());
        Assert.DoesNotContain(talk, Guide());
    }

    [Fact]
    public void SettingsChooseAHeadSaveTheSoundAndLogOutOnlyOnConfirm()
    {
        Play.InCity();
        int head = PlayerData.Instance.Head;
        // the player's head opens the settings; of the heads of the jobs held, the knight's (1001) is chosen
        string log = Log(() => Play.Run("click PlayerIcon", "call MainSetting OnSwitchIcon", "call MainSetting/m_IconSwitch/UnlockGrid/itemParent/itemPrefab(Clone) OnButtonClick", "wait 1"));
        Assert.Contains("<- msgSetBaseInfo {\"head\":1001}", log);
        PlayerData.Instance.Head = head;
        Play.Run("call MainSetting OnSwitchFrame"); // the frames held: the plain one
        Assert.Equal("Plain Frame", Play.Get<UILabel>("MainSetting/m_FrameSwitch/UnlockGrid/itemParent/itemPrefab(Clone)/m_LabelName").text);
        // the system page's sound toggle, tapped on and off
        Play.Run("call MainSetting BtnSetting", "wait 1", "click MainSetting/m_SettingPage/m_ToggleSound");
        Assert.Equal(1, PlayerPrefs.GetInt("ProjectS_Sound"));
        Assert.True(PSAudioController.isOpenSound);
        Play.Run("click MainSetting/m_SettingPage/m_ToggleSound");
        Assert.Equal(0, PlayerPrefs.GetInt("ProjectS_Sound"));
        Assert.False(PSAudioController.isOpenSound);
        Assert.Equal(0f, NGUITools.soundVolume);
        // the lunch reminder is set off without a save: quitting writes it for the next start
        Play.Run("click MainSetting/m_SettingPage/m_ToggleLuanchAction");
        Assert.False(Program.Run("quit"));
        Assert.Contains("\"ProjectS_Luanch\":\"1\"", File.ReadAllText(Path.Combine(EngineHost.PersistentDataPath, "PlayerPrefs.json")));
        Play.Run("click MainSetting/m_SettingPage/m_ToggleLuanchAction");
        Play.Run("call MainSetting OnReturnLogin");
        Assert.Equal("Return to the login screen?", Text("SceneCommon/m_MessageBoxYesNo/m_Label"));
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonNo", "wait 1");
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<MainCity>());
        Logout();
        Assert.Null(Play.Find("Login/m_ServerForm"));
        Play.InCity();
    }

    // A rename takes a rename card from the bag; the server's word asks to log in again.
    [Fact]
    public void RenameSendsTheNewNameWithTheCardThenLogsOut()
    {
        Play.InCity();
        server::Program.Push("msgRefreshItem", "{\"item_list\":[{\"grid_id\":11,\"item_id\":54,\"item_num\":1}]}");
        Assert.True(Play.Until(() => PlayerData.Instance.GetItemFromIndex(11) != null));
        string log = Log(() =>
        {
            Play.Run("call MainSetting BtnChangeName", "type SceneCommon/m_ChangePlayerName/_InputName Aldric", "call SceneCommon/m_ChangePlayerName OnBtnOk");
            Assert.True(Play.Until(() => Play.Find("SceneCommon/m_MessageBoxYesNo") != null), "the reply's box");
        });
        Assert.Contains("<- msgChangeName {\"item_index\":11,\"new_name\":\"Aldric\"}", log);
        server::Program.Push("msgRefreshItem", "{\"item_list\":[{\"grid_id\":11,\"item_id\":54,\"item_num\":0}]}");
        Assert.True(Play.Until(() => PlayerData.Instance.GetItemFromIndex(11) == null));
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => Play.Find("Login") != null), "back to the login");
        Play.InCity();
    }

    [Fact]
    public void PauseSchedulesTheRemindersStillAheadAndResumeClearsThem()
    {
        Play.InCity();
        TimeSpan offset = DateTimeHelper.Now - DateTime.Now;
        try
        {
            DateTimeHelper.Now = DateTime.Today.AddHours(8);
            string log = Log(() => Play.Run("call Notification OnApplicationPause true"));
            Assert.Contains("Java AddLocalNotification(1, A free meal is served: come and claim your stamina!, ", log);
            Assert.Contains("Java AddLocalNotification(4, ", log);
            // the lunch reminder is off in the settings; at 12:10 only dinner is still ahead
            Play.Run("call MainSetting OnToggleLuanchAction false");
            log = Log(() => Play.Run("call Notification OnApplicationPause true"));
            Assert.DoesNotContain("AddLocalNotification(1, ", log);
            Assert.Contains("Java AddLocalNotification(4, ", log);
            Play.Run("call MainSetting OnToggleLuanchAction true");
            DateTimeHelper.Now = DateTime.Today.AddHours(12).AddMinutes(10);
            log = Log(() => Play.Run("call Notification OnApplicationPause true"));
            Assert.DoesNotContain("AddLocalNotification(1, ", log);
            Assert.Contains("Java AddLocalNotification(4, ", log);
            log = Log(() => Play.Run("call Notification OnApplicationPause false"));
            Assert.Contains("Java ClearLocalNotifications()", log);
            Assert.DoesNotContain("AddLocalNotification", log);
        }
        finally { DateTimeHelper.Now = DateTime.Now + offset; }
    }

    [Fact]
    public void EveryListedHandlerIsRegisteredUnderItsMessageAndAnUnknownNameIsDropped()
    {
        Play.InCity();
        var handlers = (System.Collections.Generic.Dictionary<string, IMessageHandler>)typeof(MessageDispatcher)
            .GetField("s_Handlers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        FieldInfo[] fields = typeof(MessageDispatcher).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => typeof(IMessageHandler).IsAssignableFrom(f.FieldType)).ToArray();
        Assert.Equal(fields.Length, handlers.Count);
        foreach (FieldInfo f in fields)
            Assert.Same(f.GetValue(null), handlers[f.FieldType.GetGenericArguments()[0].ToString()]);
        string log = Log(() => MessageDispatcher.Dispatch("clientmsg.msgNoSuchMessage", new MemoryStream(new byte[3])), true);
        Assert.Contains("clientmsg.msgNoSuchMessageSerializedSize = 3", log);
    }
}
