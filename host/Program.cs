// Stand-in for Unity's player: builds the first scene, answers scene loads, runs frames and reads commands (show/click/call/type/wait/quit).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
    const float Step = 1f / 30f;

    // scene name -> the root scripts that the code finds in it; "UI_Xxx" -> the form class UI_Xxx
    static readonly Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]>
    {
        { "LoginScene", new[] { typeof(Login) } },
        { "NoviceLoginScene", new[] { typeof(PSNoviceLogin) } },
        { "UI_Battle", new[] { typeof(UI_BattleControl) } },
    };

    // UI scene -> its form class, where the two names differ
    static readonly Dictionary<string, string> FormNames = new Dictionary<string, string>
    {
        { "UI_Embattle", "UI_EmbattleControl" },
        { "UI_HeroArray", "UI_FasetSetArry" },
        { "UI_Gacha", "UI_GachaControl" },
        { "UI_Chat", "UIChat" },
        { "UI_FirstPayAward", "UI_FirstPay" },
        { "UI_Book", "UI_HandbookControl" },
    };

    // UI scene -> widgets (paths under its form) that the code shows and hides through their parent: each sits in a panel of its own
    static readonly Dictionary<string, string[]> FormPanels = new Dictionary<string, string[]>
    {
        { "UI_Bag", new[] { "m_UIDesc", "m_UIDescPanel/m_UIDesc/m_LabelPrice" } },
    };

    // UI scene -> an icon list of its form that its prefab fills, and how many icons the prefab holds
    static readonly Dictionary<string, (string field, int count)> FormLists = new Dictionary<string, (string, int)>
    {
        { "UI_Sign", ("m_ItemList", 31) },
        { "UI_Task", ("m_RewardIcons", 3) },
    };

    // Real time between frames; a test may shorten it (the game's own clock still moves by Step).
    public static int FrameMilliseconds = (int)(Step * 1000);

    static void Main()
    {
        Boot();
        var lines = new BlockingCollection<string>();
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
        while (!EngineHost.QuitRequested && !lines.IsCompleted)
        {
            Frame();
            string line;
            if (lines.TryTake(out line) && !Run(line)) return;
        }
    }

    // The first scene: the engine pointed at Assets/Resources, then the objects that the first scene holds.
    public static void Boot()
    {
        string dir = Directory.GetCurrentDirectory();
        while (!Directory.Exists(Path.Combine(dir, "Assets/Resources"))) dir = Path.GetDirectoryName(dir);
        EngineHost.ResourcesRoot = Path.Combine(dir, "Assets/Resources");
        EngineHost.SceneResolver = Resolve;
        // a model prefab carries its animation script and its collider
        EngineHost.PrefabResolver = path => path.StartsWith("Prefab/Model/") ? new[] { typeof(PSRoleAnim), typeof(BoxCollider) } : Type.EmptyTypes;
        new GameObject("PSTestSetting").AddComponent<PSTestSetting>();
        new GameObject("PSPerformanceSetting").AddComponent<PSPerformanceSetting>();
        new GameObject("SceneStart").AddComponent<SceneStart>();
        Panel(new GameObject("SceneCommon").AddComponent<SceneCommon>(), "m_Loading");
        SceneCommon.Instance.Hide(); // its pop-ups start hidden, as in its prefab
        new GameObject("UI_Load").AddComponent<UI_Load>();
        new GameObject("Notification").AddComponent<Notification>();
        // the guide's mask covers the whole screen in its prefab
        new GameObject("UI_Guide").AddComponent<UI_Guide>().transform.Find("m_Guide").GetComponent<UIWidget>().SetDimensions(1280, 720);
    }

    // One command; false on quit.
    public static bool Run(string line)
    {
        string[] a = line.Trim().Split(' ', 4);
        GameObject go = a.Length > 1 && a[0] != "wait" ? EngineHost.Find(a[1]) : null;
        if (a.Length > 1 && a[0] != "wait" && go == null) { Console.WriteLine("not found: " + a[1]); return true; }
        switch (a[0])
        {
            case "show": Show(); break;
            case "click": UICamera.Click(go); break;
            case "call": if (!EngineHost.Call(go, a[2], a.Length > 3 ? a[3] : null)) Console.WriteLine("no " + a[2] + " on " + a[1]); break;
            case "type": go.GetComponent<UIInput>().value = a.Length > 2 ? line.Trim().Split(' ', 3)[2] : string.Empty; break;
            case "wait": for (float t = 0; t < float.Parse(a[1], System.Globalization.CultureInfo.InvariantCulture); t += Step) Frame(); break;
            case "quit": return false;
        }
        return true;
    }

    public static void Frame()
    {
        EngineHost.Step(Step);
        Thread.Sleep(FrameMilliseconds);
    }

    static IEnumerable<Type> Resolve(string scene)
    {
        Type[] types;
        if (scene == "CreateRoleScene") return CreateRole();
        if (scene == "Ectype_0100_lm" || scene == "Ectype_0200_bl") return MainCityScene();
        if (Scenes.TryGetValue(scene, out types)) return types;
        if (CsharpSingleton<DataLoad>.Instance.GetEctype(CsharpSingleton<GlobalSet>.Instance.EctypeId)?.mapResourse == scene) return EctypeScene();
        if (scene == "WorldMap") return Form(typeof(UI_WorldMapControl), UIFlag.UI_WorldMap);
        string name;
        Type form = typeof(UIForm).Assembly.GetType(FormNames.TryGetValue(scene, out name) ? name : scene);
        UIFlag flag;
        if (form == null || !Enum.TryParse(scene, out flag)) return Type.EmptyTypes;
        return Form(form, flag);
    }

    // The form registers itself on Awake; it is given its flag as its scene would, then registered under it.
    static IEnumerable<Type> Form(Type form, UIFlag flag)
    {
        (string field, int count) icons;
        UIForm ui = null;
        if (FormLists.TryGetValue(flag.ToString(), out icons))
        {
            // built asleep, so that its Awake and OnEnable find the icons, as they do in the prefab; UIManager wakes it
            GameObject go = new GameObject(form.Name);
            go.SetActive(false);
            ui = (UIForm)go.AddComponent(form);
            var items = (List<ItemIcon>)form.GetField(icons.field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ui);
            for (int i = 0; i < icons.count; i++)
            {
                ItemIcon icon = new GameObject(icons.field + i).AddComponent<ItemIcon>();
                icon.transform.SetParent(go.transform, false);
                items.Add(icon);
            }
        }
        else yield return form;
        ui = ui ?? (UIForm)UnityEngine.Object.FindObjectOfType(form);
        typeof(UIForm).GetField("m_UIID", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(ui, flag);
        CsharpSingleton<UIManager>.Instance.RegisterUI(flag, ui);
        string[] panels;
        if (FormPanels.TryGetValue(flag.ToString(), out panels))
            foreach (string path in panels)
            {
                int i = path.LastIndexOf('/');
                Panel(i < 0 ? ui.transform : ui.transform.Find(path.Substring(0, i)), path.Substring(i + 1));
            }
        // the heroes' screen: the lists that the prefab fills (five line-up places, eight equipment slots)
        UI_EmbattleControl embattle = ui as UI_EmbattleControl;
        if (embattle != null)
        {
            Component heroes = (Component)Field(embattle, "m_HeroMgr").GetValue(embattle);
            foreach (string list in new[] { "HeadList", "SelectList", "m_ZHUBG" })
                Slots(heroes, list, 5);
            Slots(embattle, "ItemList", 8);
            Slots(embattle, "m_lstEquiMark", 8);
        }
        // the money gacha's NPC model carries its animations
        if (ui is UI_GachaControl)
        {
            ui.transform.Find("_NPCMoney").gameObject.AddComponent<Animation>();
            // each draw's camera clip is named and its pendant carries its Animation, which it looks up on Awake
            foreach (GachaPendentControl draw in ui.GetComponentsInChildren<GachaPendentControl>(true)) draw.StrCameraAnimtionName = "Take 001";
            foreach (GachaPendent pendent in ui.GetComponentsInChildren<GachaPendent>(true))
            {
                pendent.gameObject.AddComponent<Animation>();
                EngineHost.Call(pendent.gameObject, "Awake", null);
            }
        }
        // the guild's create panel and its own guild's panel hold their scripts in the prefab
        if (ui is UI_Guild)
        {
            ui.transform.Find("m_GuildList/m_GuildCreate").gameObject.AddComponent<UI_GuildCreate>();
            ui.transform.Find("m_GuildRoot").gameObject.AddComponent<UI_GuildMember>();
        }
        // the world map's chapter icons and progress marks, a chapter's level icons, star boxes and their award icons are laid out in the prefab
        UI_WorldMapControl map = ui as UI_WorldMapControl;
        if (map != null)
        {
            Slots(map, "_ChapterIconList", 1);
            UI_WorldMapChapterIcon chapter = ((List<UI_WorldMapChapterIcon>)Field(map, "_ChapterIconList").GetValue(map))[0];
            chapter.LMChapterId = chapter.BLChapterId = 1;
            Slots(map, "m_lstWorldMapRate", 2);
            Component ectype = map.transform.Find("_mapEctype").GetComponent<UI_MapEctype>();
            foreach (string field in new[] { "_ListLevelIcons", "m_lstBoxOpenGobj", "m_lstBoxCloseGobj", "m_lstOpenEffect" }) Slots(ectype, field, field == "_ListLevelIcons" ? 2 : 3);
            Slots(ectype, "m_lstAwardIcon", 5);
        }
        // the chat's and the rank's tabs: the prefab wires each toggle to its handler
        string[] tabs = ui is UIChat ? new[] { "_toggleCamp", "OnToggleCamp", "_toggleWorld", "OnToggleWorld", "_toggleGuild", "OnToggleGuild", "_toggleFriend", "OnToggleFriend", "_toggleShield", "OnToggleShield" }
            : ui is UI_Rank ? new[] { "m_ToogleArean", "OnToogleArena", "m_ToogleTower", "OnToogleTower", "m_ToogleWorldBoss", "OnToogleWorldboss" } : new string[0];
        for (int i = 0; i < tabs.Length; i += 2)
        {
            string handler = tabs[i + 1];
            EventDelegate.Add(((UIToggle)Field(ui, tabs[i]).GetValue(ui)).onChange, () => EngineHost.Call(ui.gameObject, handler, null));
        }
        // the mail's lists and reader refer to the form and its writer, as in its prefab
        if (ui is UI_Mail)
        {
            foreach (UI_MailContainer mails in ui.GetComponentsInChildren<UI_MailContainer>(true))
            {
                Field(mails, "_mail").SetValue(mails, ui);
                mails.OnInit();
            }
            UI_MailRead read = ui.GetComponentsInChildren<UI_MailRead>(true)[0];
            Field(read, "_Mail").SetValue(read, ui);
            Field(read, "_MailWrite").SetValue(read, Field(ui, "_MailWrite").GetValue(ui));
        }
        // the level look-up's swipe rewards refer to the form's own look-up, as in its prefab (not a second one that also answers the fight request)
        if (ui is UI_Ectype)
        {
            Component swipe = (Component)Field(ui, "m_SwipeRewards").GetValue(ui);
            UnityEngine.Object.Destroy(((Component)Field(swipe, "_LevelLookUp").GetValue(swipe)).gameObject);
            Field(swipe, "_LevelLookUp").SetValue(swipe, Field(ui, "m_Lookup").GetValue(ui));
        }
        // the siege's prayer panel starts hidden
        if (ui is UI_Siege)
            ui.transform.Find("_PraySkill").gameObject.SetActive(false);
        // the bag's tabs: the prefab wires each to OnToggleChange with its index
        UI_Bag bag = ui as UI_Bag;
        if (bag != null)
            for (int i = 1; i <= 5; i++)
            {
                int index = i;
                UIToggle tab = bag.transform.Find("_ContainerTypeToggle" + i).GetComponent<UIToggle>();
                EventDelegate.Add(tab.onChange, () => bag.OnToggleChange(tab, index));
            }
    }

    // The profession panel stands beside the camp panel (which hides itself on confirming) and starts hidden.
    static IEnumerable<Type> CreateRole()
    {
        yield return typeof(UI_CreateRole);
        Transform select = UnityEngine.Object.FindObjectOfType<UI_CreateRole>().transform.Find("_ProSelect");
        select.SetParent(null, false);
        select.gameObject.SetActive(false);
        // the stand-in fills parts two levels deep: the profession grid gets its own parts here
        ProfessionToggleGrid grid = new GameObject("_GridToggles").AddComponent<ProfessionToggleGrid>();
        grid.transform.SetParent(select, false);
        UnityEngine.Object.Destroy(select.Find("_GridToggles").gameObject);
        typeof(UI_ProfessionSlect).GetField("_GridToggles", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(select.GetComponent<UI_ProfessionSlect>(), grid);
    }

    // The city's camera rig holds its Camera in a child; MainCity looks the rig up on Awake. The settings panel is open.
    static IEnumerable<Type> MainCityScene()
    {
        yield return typeof(MainCityCamera);
        MainCityCamera rig = UnityEngine.Object.FindObjectOfType<MainCityCamera>();
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        camera.transform.SetParent(rig.transform, false);
        typeof(MainCityCamera).GetField("_camera", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(rig, camera);
        yield return typeof(MainCity);
        MainCity city = UnityEngine.Object.FindObjectOfType<MainCity>();
        Panel(city, "m_FeastTip");
        Panel(city, "m_LabelOnlineTimeAward");
        Panel(city, "m_GuildBossTip");
        yield return typeof(MainSetting);
    }

    static System.Reflection.FieldInfo Field(Component c, string name) => c.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

    // A dungeon scene (its map name is the ectype's): the battle camera; the map's way line and monster points, which
    // PSBattleInit hands on; the party's and the monsters' roots; the control with its talk; then the start.
    static IEnumerable<Type> EctypeScene()
    {
        const System.Reflection.BindingFlags F = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        GameObject camera = new GameObject("BattleCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Animation>();
        camera.AddComponent<PSBattleCamera>();
        GameObject init = new GameObject("BattleInit");
        init.SetActive(false);
        GameObject line = new GameObject("WayLine");
        line.SetActive(false);
        line.transform.SetParent(init.transform, false);
        PSWayLine wayLine = line.AddComponent<PSWayLine>();
        Transform[] points = new Transform[5];
        for (int i = 0; i < points.Length; i++)
        {
            PSWayPoint point = new GameObject("WayPoint" + i).AddComponent<PSWayPoint>();
            point.transform.SetParent(line.transform, false);
            point.transform.position = new Vector3(-10 + 20 * i, 0, 0);
            point.wayPointNo = i;
            foreach (PSWayPoint.CameraInfo info in new[] { point.cameraInfo, point.battleCameraInfo })
            {
                info.euler = new Vector3(15, -90, 0);
                info.distance = 12;
                info.height = 4;
            }
            points[i] = point.transform;
        }
        wayLine.wayPointList.items = points;
        GameObject defender = new GameObject("DefenderInfo");
        defender.SetActive(false);
        defender.transform.SetParent(init.transform, false);
        PSDefenderInfo defenderInfo = defender.AddComponent<PSDefenderInfo>();
        for (int group = 1; group <= 4; group++)
            for (int pos = 1; pos <= 9; pos++)
            {
                PSDefenderPoint point = new GameObject("Point" + group + "_" + pos).AddComponent<PSDefenderPoint>();
                point.transform.SetParent(defender.transform, false);
                point.transform.position = new Vector3(15 * group + (pos - 1) / 3 * 1.5f, 0, ((pos - 1) % 3 - 1) * 1.5f);
                point.transform.rotation = Quaternion.Euler(0, -90, 0);
                typeof(PSDefenderPoint).GetField("_groupId", F).SetValue(point, group);
                typeof(PSDefenderPoint).GetField("_posId", F).SetValue(point, pos);
            }
        PSBattleInit battleInit = init.AddComponent<PSBattleInit>();
        typeof(PSBattleInit).GetField("_cgInfo", F).SetValue(battleInit, null);
        typeof(PSBattleInit).GetField("_wayLines", F).SetValue(battleInit, new[] { wayLine });
        typeof(PSBattleInit).GetField("_defenderInfos", F).SetValue(battleInit, new[] { defenderInfo });
        init.SetActive(true);
        new GameObject("Player");
        new GameObject("Monster");
        yield return typeof(PSEctypeControl);
        yield return typeof(PSEctypeStart);
        UnityEngine.Object.FindObjectOfType<PSEctypeControl>().gameObject.AddComponent<PSBattleTalk>();
    }

    // A widget that the code shows and hides through its parent (SetParentActiveEx) sits in a panel of its own in the prefab.
    static System.Reflection.FieldInfo Field(object owner, string field)
    {
        return owner.GetType().GetField(field, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
    }

    // a serialized list that the prefab fills: placeholder children up to count
    static void Slots(Component owner, string field, int count)
    {
        System.Reflection.FieldInfo f = Field(owner, field);
        System.Collections.IList list = (System.Collections.IList)f.GetValue(owner);
        Type type = f.FieldType.GetGenericArguments()[0];
        for (int i = list.Count; i < count; i++)
        {
            GameObject go = new GameObject(field + "[" + i + "]");
            go.transform.SetParent(owner.transform, false);
            list.Add(type == typeof(GameObject) ? (object)go : go.AddComponent(type));
        }
    }

    static void Panel(Component owner, string field)
    {
        Transform panel = new GameObject(field + "Panel").transform;
        panel.SetParent(owner.transform, false);
        owner.transform.Find(field).SetParent(panel, false);
    }

    static void Show()
    {
        foreach (GameObject root in EngineHost.Roots) Show(root.transform);
    }

    static void Show(Transform t)
    {
        if (!t.gameObject.activeInHierarchy) return;
        UILabel label = t.GetComponent<UILabel>();
        Console.WriteLine(EngineHost.PathOf(t.gameObject) + (label != null && !string.IsNullOrEmpty(label.text) ? "  \"" + label.text + "\"" : ""));
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i));
    }
}
