extern alias server;
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine, the game's singletons and the server stand-in are one per process: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the program as host/ joins it (its first scene, scene table and commands), against the server stand-in on loopback.
public static class Play
{
    static bool booted;

    public static void Boot()
    {
        if (booted) return;
        booted = true;
        Directory.SetCurrentDirectory(Path.Combine(Here(), "../.."));
        server::Program.Start(null);
        EngineHost.PersistentDataPath = Directory.CreateTempSubdirectory("game-tests").FullName;
        Program.FrameMilliseconds = 1;
        Program.Boot();
        Assert.True(Until(() => Find("Login") != null), "the login scene opens");
    }

    static string Here([System.Runtime.CompilerServices.CallerFilePath] string file = "") => Path.GetDirectoryName(file);

    public static void Run(params string[] lines)
    {
        foreach (string line in lines) Assert.True(Program.Run(line), line);
    }

    // A tap on a thing of the 3D scene (a city building, the encounter rival); MainCity takes one tap a second of real time.
    public static void Tap(string path)
    {
        System.Threading.Thread.Sleep(1000);
        Run("click " + path);
    }

    // Runs frames until done holds, for at most the given game seconds, and no less real time (a reply on a busy machine).
    public static bool Until(Func<bool> done, float seconds = 10)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (float t = 0; t < seconds || clock.Elapsed.TotalSeconds < seconds; t += 1 / 30f)
        {
            if (done()) return true;
            Program.Frame();
        }
        return done();
    }

    public static GameObject Find(string path)
    {
        GameObject go = EngineHost.Find(path);
        return go != null && go.activeInHierarchy ? go : null;
    }

    public static T Get<T>(string path) where T : Component
    {
        GameObject go = EngineHost.Find(path);
        return go == null ? null : go.GetComponent<T>();
    }

    // Back in the main city with no screen open and no reply awaited, whatever an earlier test left; from the login scene by the login, as a user does it.
    public static void InCity(string account = "tester")
    {
        Boot();
        UIManager ui = CsharpSingleton<UIManager>.Instance;
        for (int i = 0; i < 20 && ui.GetShowUIFrom() != null; i++) ui.CloseUI(ui.GetShowUIFrom().UIID);
        Assert.True(Until(() => Find("SceneCommon/m_LoadingPanel") == null), "the client's own requests are answered");
        if (UnityEngine.Object.FindObjectOfType<MainCity>() != null) return;
        if (Find("Login") == null)
        {
            SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.None);
            Assert.True(Until(() => UnityEngine.Object.FindObjectOfType<MainCity>() != null), "back to the main city");
            Run("wait 1");
            return;
        }
        Run("call Login LoginSyrimex", "call Login/m_SyrimexLogin InitLoginForm",
            "type Login/m_SyrimexLogin/_LoginInputAccount " + account, "type Login/m_SyrimexLogin/_LoginInputPwd pw",
            "call Login/m_SyrimexLogin OnBtnLogin_Login");
        Assert.True(Until(() => CsharpSingleton<LoginData>.Instance.ServerList.Count > 0), "the server list arrives");
        Run("call Login OnBtnSelectServer 1", "call Login OnBtnEnterGame");
        Assert.True(Until(() => UnityEngine.Object.FindObjectOfType<MainCity>() != null), "the main city opens");
        Run("wait 1");
    }

    // the role's level as the server sends it, the rest of the role unchanged
    public static void RoleLevel(int level)
    {
        PlayerData p = PlayerData.Instance;
        server::Program.Push("msgUserdDataUpdata", "{\"charinfo\": {\"charid\": 1001, \"name\": \"" + p.Name + "\", \"head\": " + p.Head + ", \"level\": " + level
            + ", \"role_exp\": " + (int)p.RoleExp + ", \"max_storage_num\": " + (int)p.MaxStorageNum + ", \"diamond\": " + (int)p.Diamond + ", \"money\": " + (int)p.Money
            + ", \"diamondgachanum\": " + (int)p.DiamondGachaNum + ", \"diamondgacha10num\": " + (int)p.DiamondGacha10Num + ", \"moneygachanum\": " + (int)p.MoneyGachaNum
            + ", \"moneygacha10num\": " + (int)p.MoneyGacha10Num + ", \"vip\": " + p.Vip + ", \"vipexp\": " + p.VipExp + ", \"pay\": " + (int)p._Pay
            + ", \"camp\": \"" + p.Camp + "\", \"world_boss_damage\": " + CsharpSingleton<SiegeData>.Instance.SiegeSelfHurt + "}}");
        Assert.True(Until(() => p.Level == level));
    }
}
