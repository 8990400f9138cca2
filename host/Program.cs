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
    };

    // UI scene -> its form class, where the two names differ
    static readonly Dictionary<string, string> FormNames = new Dictionary<string, string>
    {
        { "UI_Embattle", "UI_EmbattleControl" },
        { "UI_HeroArray", "UI_FasetSetArry" },
        { "UI_FastSetArry", "UI_FasetSetArry" },
        { "UI_Gacha", "UI_GachaControl" },
        { "UI_Chat", "UIChat" },
        { "UI_FirstPayAward", "UI_FirstPay" },
        { "UI_Book", "UI_HandbookControl" },
        { "UI_Star", "UI_StarControl" },
        { "UI_GuildBossRaid", "UI_BossRainTeam" },
        { "UI_GuildEctype", "UI_GuildNestLookup" },
        { "UI_GuildChapter", "UI_GuildNestChapter" },
    };

    // UI scene -> widgets (paths under its form) that the code shows and hides through their parent: each sits in a panel of its own
    static readonly Dictionary<string, string[]> FormPanels = new Dictionary<string, string[]>
    {
        { "UI_Bag", new[] { "m_UIDesc", "m_UIDescPanel/m_UIDesc/m_LabelPrice" } },
        { "UI_Embattle", new[] { "_ItemDes/m_LabelPrice" } },
        { "UI_Achievement", new[] { "_Grid", "_AwardGrid" } },
        { "UI_Star", new[] { "m_GoldNum", "m_MatNum", "m_HeroNum" } },
        { "UI_Activity", new[] { "_ActivityGrid", "_ActivityGroupBuy", "_ActivityJJCGrid", "_ActivityGridNoTime", "m_LabelTittle" } },
        { "UI_Profession", new[] { "_SpriteExp" } },
    };

    // UI scene -> an icon list of its form that its prefab fills, and how many icons the prefab holds
    static readonly Dictionary<string, (string field, int count)> FormLists = new Dictionary<string, (string, int)>
    {
        { "UI_Sign", ("m_ItemList", 31) },
        { "UI_Task", ("m_RewardIcons", 3) },
    };

    // forms built asleep (and those with an icon list), so that their Awake and OnEnable find what the host gives them below, as they find
    // it in the prefab; UIManager wakes them
    static readonly Type[] Asleep = { typeof(UI_Arena), typeof(UI_Siege), typeof(UI_Mail), typeof(UI_BossRainTeam), typeof(UI_Bag), typeof(UI_Handbookinger), typeof(UI_Rank) };

    // the private fields that a prefab fills
    const System.Reflection.BindingFlags F = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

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
        EngineHost.Quit(); // the code quit or the input ended: the player quits all the same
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
        // its pop-ups start hidden, as in its prefab (Hide leaves out the big yes/no box, the VIP level-up and the event pop-up)
        SceneCommon.Instance.Hide();
        foreach (string box in new[] { "m_MessageBoxMaxYesNo", "m_MessageVIPLevelUp", "m_MessageEventTips" }) SceneCommon.Instance.transform.Find(box).gameObject.SetActive(false);
        // a floating tip floats up for two seconds, then goes back to the pool (OnRewardFinished); the event pop-up plays its show each time
        // it is shown, and hides at the show's end (OnShowFinished)
        Tween<TweenPosition>((Component)Field(SceneCommon.Instance, "m_LabelTips").GetValue(SceneCommon.Instance),
            () => SceneCommon.Instance.OnRewardFinished(UITweener.current.GetComponent<UILabel>())).to = new Vector3(0, 100, 0);
        MessageEventTips events = (MessageEventTips)Field(SceneCommon.Instance, "m_MessageEventTips").GetValue(SceneCommon.Instance);
        Tween<TweenAlpha>(events, events.OnShowFinished).gameObject.AddComponent<PlayOnShow>();
        Templates(SceneCommon.Instance);
        TextLists(SceneCommon.Instance);
        // the set bonus pop-up holds its set panels
        Component sets = (Component)Field(SceneCommon.Instance, "_EquipeSet").GetValue(SceneCommon.Instance);
        Slots(sets, "_listIcons", 2);
        // the loading screen's label, tip and model root sit in its camera, which starts hidden until a load's start and hides when the load ends
        UI_Load load = new GameObject("UI_Load").AddComponent<UI_Load>();
        foreach (string part in new[] { "_lblLoading", "_lblTip", "_rootModel" }) load.transform.Find(part).SetParent(load.transform.Find("_objCamera"), false);
        load.transform.Find("_objCamera").gameObject.SetActive(false);
        new GameObject("Notification").AddComponent<Notification>();
        // the guide's mask covers the whole screen in its prefab; its skip button starts hidden
        UI_Guide guide = new GameObject("UI_Guide").AddComponent<UI_Guide>();
        guide.transform.Find("m_Guide").GetComponent<UIWidget>().SetDimensions(1280, 720);
        guide.transform.Find("_objSkipCamera").gameObject.SetActive(false);
        // its writer types the talk's label and, the text typed, calls OnWriterFinished
        UnityEngine.Object.Destroy(guide.transform.Find("m_WriterEffect").gameObject);
        TypewriterEffect writer = guide.transform.Find("m_LabelTalk").gameObject.AddComponent<TypewriterEffect>();
        Field(guide, "m_WriterEffect").SetValue(guide, writer);
        EventDelegate.Add(writer.onFinished, guide.OnWriterFinished);
        // the hand, its effects, the arrow, the picture, the talk and the head sit in the mask, hidden until a step shows it and as the guide ends
        foreach (string part in new[] { "m_Hand", "m_Effect", "m_Effect2", "m_Helper", "m_Texture", "m_LabelTalk", "m_SpriteHead" })
            guide.transform.Find(part).SetParent(guide.transform.Find("m_Guide"), false);
        guide.transform.Find("m_Guide").gameObject.SetActive(false);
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
            case "click":
                // a thing of the 3D scene (it has a collider): the pointer goes on it and the tap goes to the form that holds it (the
                // valley's Farm), else falls through the interface
                Collider thing = go.GetComponent<Collider>();
                if (thing != null) EngineHost.PointAt(thing);
                UICamera.Click(thing == null ? go : go.transform.parent != null ? go.transform.parent.gameObject : UICamera.fallThrough ?? go);
                break;
            case "call": if (!EngineHost.Call(go, a[2], a.Length > 3 ? a[3] : null)) Console.WriteLine("no " + a[2] + " on " + a[1]); break;
            // a finger's drag on a list's panel: the list moves by DX DY and the panel's clip the other way, as UIScrollView.MoveRelative moves
            // it (the grid builds the rows that come into view; the stand-in's rows sit beside the panel, not in it, so the panel stays put)
            case "drag": go.GetComponent<UIPanel>().clipOffset -= new Vector2(float.Parse(a[2], System.Globalization.CultureInfo.InvariantCulture), float.Parse(a[3], System.Globalization.CultureInfo.InvariantCulture)); break;
            case "type": go.GetComponent<UIInput>().value = a.Length > 2 ? line.Trim().Split(' ', 3)[2] : string.Empty; break;
            case "wait": for (float t = 0; t < float.Parse(a[1], System.Globalization.CultureInfo.InvariantCulture); t += Step) Frame(); break;
            case "quit": EngineHost.Quit(); return false;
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
        if (scene == "Ectype_0105_jjc") return ArenaScene();
        if (scene == "UI_Battle") return BattleUI();
        if (scene == "Ectype_0203_pet02") return RaceScene();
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
        if (FormLists.ContainsKey(flag.ToString()) || Asleep.Contains(form))
        {
            GameObject go = new GameObject(form.Name);
            go.SetActive(false);
            ui = (UIForm)go.AddComponent(form);
        }
        else yield return form;
        ui = ui ?? (UIForm)UnityEngine.Object.FindObjectOfType(form);
        typeof(UIForm).GetField("m_UIID", F).SetValue(ui, flag);
        CsharpSingleton<UIManager>.Instance.RegisterUI(flag, ui);
        if (FormLists.TryGetValue(flag.ToString(), out icons))
        {
            var items = (List<ItemIcon>)form.GetField(icons.field, F).GetValue(ui);
            for (int i = 0; i < icons.count; i++)
            {
                ItemIcon icon = new GameObject(icons.field + i).AddComponent<ItemIcon>();
                icon.transform.SetParent(ui.transform, false);
                items.Add(icon);
            }
        }
        // the arena's root reads on OnEnable the five line-up heads and marks that the prefab lays out
        if (ui is UI_Arena)
        {
            Component root = (Component)Field(ui, "m_ArenaRoot").GetValue(ui);
            Slots(root, "_HerosIcon", 5);
            Slots(root, "m_lstZhuIcon", 5);
            LineUp((Component)Field(root, "m_LookFormationEquip").GetValue(root));
            // its rule tips hold icons for this rank's awards and the next rank's
            foreach ((string tip, string list) in new[] { ("_Ruletip", "_listItemIcon"), ("_RuleNextAwardTip", "_listItemIcon"), ("_RuleNextAwardTip", "_listNextItemIcon") })
                Slots((Component)Field(root, tip).GetValue(root), list, 3);
            // its records, rank list, rule tips and a rival's gear start hidden until asked for
            foreach (string part in new[] { "_arenaRecord", "_arenaRank", "_Ruletip", "_RuleNextAwardTip", "m_LookFormationEquip" }) ((Component)Field(root, part).GetValue(root)).gameObject.SetActive(false);
        }
        // the valley's three places of its 3D scene, each with its collider, named as Farm.OnClick tells them apart
        if (ui is UI_Farm)
            foreach (string place in new[] { "Pet", "Mine", "Product" })
                new GameObject(place).AddComponent<BoxCollider>().transform.SetParent(((Component)Field(ui, "_Farm").GetValue(ui)).transform, false);
        // the siege's prayer panel starts hidden, before its prayers arrive, as do its rank, boss skill and rule panels; the prayer panel holds
        // an icon for each of its three prayers
        if (ui is UI_Siege)
        {
            foreach (string panel in new[] { "_PraySkill", "_SiegeRank", "_SiegeSkill", "_SieRuleTip" }) ui.transform.Find(panel).gameObject.SetActive(false);
            Slots(ui.transform.Find("_PraySkill").GetComponent<UI_SiegeParySkill>(), "_PraySkillIcons", 3);
        }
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
            LineUp(heroes);
            // a row of the hero panel's bond list shows a head for each of up to five companions
            Component kizuna = (Component)Field(heroes, "m_Kizuna").GetValue(heroes);
            Component bonds = (Component)Field(kizuna, "_Grid").GetValue(kizuna);
            Slots(RowTemplate(bonds), "m_LstHeadIcon", 5);
            // the hero's skill panel, as the all-heroes panel's, holds a row for the ultra skill and each talent
            UI_Hero allHero = (UI_Hero)Field(embattle, "m_AllHero").GetValue(embattle);
            foreach (Component owner in new Component[] { heroes, allHero })
            {
                Component skills = (Component)Field(owner, "m_ContainerSkill").GetValue(owner);
                Field(skills, "m_SkillList").SetValue(skills, Enumerable.Range(0, 4).Select(i =>
                {
                    GameObject row = new GameObject("m_SkillList[" + i + "]");
                    row.transform.SetParent(skills.transform, false);
                    return row.AddComponent<UI_HeroSkill>();
                }).ToArray());
            }
            Slots(embattle, "ItemList", 8);
            Slots(embattle, "m_lstEquiMark", 8);
            // the list of all heroes, a place's pick list, the masters' switch list, the teams' drop-downs, the exp feeding, the relic panel,
            // the compose panel, the recommended gear and the form's yes/no box start hidden until asked for
            foreach (string list in new[] { "m_AllHero", "m_Embattle", "m_ChangeHerolst", "m_EatExp", "_Amulet", "_ItemCompose", "m_RecommendUI", "m_MessageBoxYesNo" }) ((Component)Field(embattle, list).GetValue(embattle)).gameObject.SetActive(false);
            foreach (string list in new[] { "m_Fubenxiala", "m_JJCxiala" }) ((GameObject)Field(embattle, list).GetValue(embattle)).SetActive(false);
            // the all-heroes panel: its list's tabs are one group wired to their filters, all heroes on at the start; a row of the list holds seven
            // heads; the list's and the panel's batch-decompose boxes start hidden, as do the list's batch-mode mark and its batch's success effect
            UI_ContainerHeros roster = (UI_ContainerHeros)Field(allHero, "m_ContainerHeros").GetValue(allHero);
            foreach ((string tab, Action<bool> handler) in new (string, Action<bool>)[] { ("_ToggleAll", roster.OnBtnAll), ("_ToggleMagic", roster.OnBtnMagic),
                ("_ToggleDefend", roster.OnBtnDefend), ("_ToggleCure", roster.OnBtnCure), ("_TogglePhysic", roster.OnBtnAttack) })
                Tab(roster, tab, 12, handler);
            ((UIToggle)Field(roster, "_ToggleAll").GetValue(roster)).startsActive = true;
            Slots(RowTemplate((Component)Field(roster, "m_Grid").GetValue(roster)), "m_HeroList", 7);
            foreach (Component owner in new Component[] { roster, allHero }) ((Component)Field(owner, "_DisposalYesNo").GetValue(owner)).gameObject.SetActive(false);
            foreach (string part in new[] { "m_SpriteBatchDecompose", "_EffectBatchSuc" }) roster.transform.Find(part).gameObject.SetActive(false);
            // its hero page: the eight gear slots, the job and star buttons, the star and level labels and the decompose button sit in m_Equip,
            // which with the skill and attribute pages starts hidden until a hero is picked; its tabs are one group calling OnToogleClick, the
            // skill and attribute tabs showing their page, the heroes' tab bringing the list back (CloseHeroPage); the decompose's veil and its
            // item start hidden until a decompose
            foreach (string part in new[] { "Helmet", "Shoulder", "Armor", "Shoes", "Necklace", "Weapon", "Ring", "Amulet", "m_BtnJob", "m_BtnStar", "m_LabelStars", "m_LabelJobLv", "m_BtnHeroDecompose" })
                allHero.transform.Find(part).SetParent(allHero.transform.Find("m_Equip"), false);
            foreach (string part in new[] { "m_Equip", "m_ContainerSkill", "m_ContainerAttr", "m_DecomposeVeilTriger", "m_ItemDecompose" }) allHero.transform.Find(part).gameObject.SetActive(false);
            foreach ((string tab, string page) in new[] { ("m_ToggleSkill", "m_ContainerSkill"), ("m_ToggleAttr", "m_ContainerAttr"), ("m_ToggleHeros", null) })
                Tab(allHero, tab, 15, on => { if (page != null) allHero.transform.Find(page).gameObject.SetActive(on); else if (on) allHero.CloseHeroPage(); allHero.OnToogleClick(on); });
            // the jewel panel starts hidden until a jewel is picked, and holds one cost icon with its label
            Component jewelPanel = (Component)Field(embattle, "_JewelStrength").GetValue(embattle);
            jewelPanel.gameObject.SetActive(false);
            Slots(jewelPanel, "m_lstLevelUpCost", 1);
            Slots(jewelPanel, "m_lstlabelCost", 1);
            // its wash awards start hidden until asked for, and hold a row for each of the three wash tiers
            Component award = (Component)Field(jewelPanel, "m_JewelAward").GetValue(jewelPanel);
            award.gameObject.SetActive(false);
            Slots(award, "m_lstJewelAwardIcon", 3);
            // the relic panel's four skill rows and its five material slots with their counts
            Component relic = (Component)Field(embattle, "_Amulet").GetValue(embattle);
            Slots(relic, "m_lstSkillIcon", 4);
            Slots(relic, "m_lstNeedMaterial", 5);
            Slots(relic, "m_LabelNeedCost", 5);
            // a row of its grades list holds three grades, each with its icon, frame, effect, back and lock
            Component grades = (Component)Field(relic, "_Grid").GetValue(relic);
            Component row = RowTemplate(grades);
            foreach (string list in new[] { "m_lstSkillIcon", "m_lstSpriteKuang", "m_lstEffect", "m_lstSpriteBg", "m_lstLabelLock" })
                Slots(row, list, 3);
            // the gear panel's containers are the form's own, and its tabs are one toggle group wired to OnToggleClick
            Component equip = (Component)Field(embattle, "m_EquipMgr").GetValue(embattle);
            foreach (string part in new[] { "m_ContainerEquipe", "m_ContainerStr", "m_ContainerEnchant" })
            {
                UnityEngine.Object.Destroy(((Component)Field(equip, part).GetValue(equip)).gameObject);
                Field(equip, part).SetValue(equip, Field(embattle, part).GetValue(embattle));
            }
            // the jewel page's six slots, its list of one kind's jewels and their effects; its jewel panel is the form's own
            Component jewel = (Component)Field(equip, "_Jewel").GetValue(equip);
            Slots(jewel, "m_lstJewel", 6);
            Slots(jewel, "m_lstJewelDetialIcon", 3);
            Slots(jewel, "m_lstEffect", 6);
            UnityEngine.Object.Destroy(((Component)Field(jewel, "_JewelStrength").GetValue(jewel)).gameObject);
            Field(jewel, "_JewelStrength").SetValue(jewel, Field(embattle, "_JewelStrength").GetValue(embattle));
            // its attribute camera sits in a holder of its own, which the page hides while a jewel panel is open
            GameObject cameraHolder = new GameObject("_CameraAttributeHolder");
            cameraHolder.transform.SetParent(jewel.transform, false);
            ((GameObject)Field(jewel, "_CameraAttribute").GetValue(jewel)).transform.SetParent(cameraHolder.transform, false);
            // the decompose tab's page holds the disposal screen, shown with its tab; its filter's all-qualities toggle lists every piece
            GameObject disposal = new GameObject("_EquipDisposal");
            disposal.SetActive(false);
            disposal.transform.SetParent(equip.transform, false);
            UI_ContainerEquipDisposal screen = disposal.AddComponent<UI_ContainerEquipDisposal>();
            EquipsDisposalFilter filter = (EquipsDisposalFilter)Field(screen, "_EquipFilter").GetValue(screen);
            Slots(filter, "_ToggleFilters", 1);
            UIToggle all = ((List<UIToggle>)Field(filter, "_ToggleFilters").GetValue(filter))[0];
            EventDelegate.Add(all.onChange, () => filter.OnToggle(all.value, 0));
            UIToggle decompose = (UIToggle)Field(equip, "m_ToggleDecompose").GetValue(equip);
            EventDelegate.Add(decompose.onChange, () => disposal.SetActive(decompose.value));
            UIToggle[] pages = new[] { "m_ToggleEquip", "m_ToggleEnchant", "m_ToggleStrength", "m_ToggleDecompose", "m_ToggleJewel" }.Select(t => (UIToggle)Field(equip, t).GetValue(equip)).ToArray();
            foreach (UIToggle page in pages)
            {
                page.group = 3;
                EventDelegate.Add(page.onChange, () => { if (page.value) EngineHost.Call(equip.gameObject, "OnToggleClick", "true"); });
            }
        }
        // the line-up form (heroes' and fast line-up): five line-up places, eight equipment slots with their marks
        if (ui is UI_FasetSetArry)
        {
            LineUp(ui);
            Slots(ui, "ItemList", 8);
            Slots(ui, "m_lstEquiMark", 8);
            ((Component)Field(ui, "m_Embattle").GetValue(ui)).gameObject.SetActive(false); // its pick list starts hidden until asked for
        }
        // the gacha's NPC models carry their animations
        if (ui is UI_GachaControl)
        {
            foreach (string npc in new[] { "_NPCMoney", "_NPCDiamond" }) ui.transform.Find(npc).gameObject.AddComponent<Animation>();
            // each draw's camera clip is named and its pendant carries its Animation, which it looks up on Awake
            foreach (GachaPendentControl draw in ui.GetComponentsInChildren<GachaPendentControl>(true)) draw.StrCameraAnimtionName = "Take 001";
            foreach (GachaPendent pendent in ui.GetComponentsInChildren<GachaPendent>(true))
            {
                pendent.gameObject.AddComponent<Animation>();
                EngineHost.Call(pendent.gameObject, "Awake", null);
            }
        }
        // the guild's create panel (hidden until asked for) and its own guild's panel hold their scripts in the prefab
        if (ui is UI_Guild)
        {
            ui.transform.Find("m_GuildList/m_GuildCreate").gameObject.AddComponent<UI_GuildCreate>().gameObject.SetActive(false);
            ui.transform.Find("m_GuildRoot").gameObject.AddComponent<UI_GuildMember>();
            // its auction panel and the panel's bid confirmation hold their scripts too
            UI_GuildAuction auction = ui.transform.Find("m_GuildRoot/m_AuctionPanel").gameObject.AddComponent<UI_GuildAuction>();
            auction.transform.Find("_objConfirmPanel").gameObject.AddComponent<UI_GuildAuctionConfirm>();
            // its level-up, auction and rule panels, the auction's rule and bid confirmation and the nest's rule start hidden until asked for
            foreach (string panel in new[] { "m_GuildRoot/m_LevelUp", "m_GuildRoot/m_AuctionPanel", "m_GuildRoot/m_Rule", "m_GuildRoot/m_AuctionPanel/_objRulePanel", "m_GuildRoot/m_AuctionPanel/_objConfirmPanel", "m_GuildRoot/m_GuildNest/m_GuildRule" })
                ui.transform.Find(panel).gameObject.SetActive(false);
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
            // a level icon's three stars sit in its normal look and its three boss stars in its boss look, each star in a holder of its own
            foreach (UI_MapLevelIcon icon in (List<UI_MapLevelIcon>)Field(ectype, "_ListLevelIcons").GetValue(ectype))
                foreach (string star in new[] { "_stars1", "_stars2", "_stars3", "_Bossstars1", "_Bossstars2", "_Bossstars3" })
                {
                    Panel(icon, star);
                    icon.transform.Find(star + "Panel").SetParent(icon.transform.Find(star.StartsWith("_Boss") ? "_BossLevel" : "_GeneralLevel"), false);
                }
            // the award icons sit in the award preview; the random boss's name, head and clock sit in its entry; the preview and the elite hint start hidden
            Slots(ectype, "m_lstAwardIcon", 5, ((GameObject)Field(ectype, "m_AwardTipGobj").GetValue(ectype)).transform);
            foreach (string part in new[] { "m_LabelRandomBossTime", "m_RandomBossIcon", "m_LabelRamdomBoss" })
                ectype.transform.Find(part).SetParent(((GameObject)Field(ectype, "m_RandomBoss").GetValue(ectype)).transform, false);
            foreach (string part in new[] { "m_AwardTipGobj", "m_EliteTips" }) ((GameObject)Field(ectype, part).GetValue(ectype)).SetActive(false);
            // each star box, open or closed, is a button that the prefab wires to BtnBox with its index
            for (int i = 0; i < 3; i++)
            {
                int box = i;
                foreach (string list in new[] { "m_lstBoxOpenGobj", "m_lstBoxCloseGobj" })
                    UIEventListener.Get(((List<GameObject>)Field(ectype, list).GetValue(ectype))[box]).onClick += go => ((UI_MapEctype)ectype).BtnBox(box);
            }
        }
        // the rank's board tab (a template that the form copies on waking for each board of the table) shows its board in the form's own list, as in
        // its prefab: its own list goes at once, or the copies would carry one each
        if (ui is UI_Rank)
        {
            Component group = (Component)Field(ui, "ToogleGroup").GetValue(ui);
            UnityEngine.Object.DestroyImmediate(((Component)Field(group, "m_ArenaRank").GetValue(group)).gameObject);
            Field(group, "m_ArenaRank").SetValue(group, Field(ui, "m_ArenaRank").GetValue(ui));
            // its rule, a player's details, line-up and actions start hidden until asked for, as does the board tab's template (its copies are the tabs)
            foreach (string panel in new[] { "m_Rule", "m_ArenaRank/m_DetialGobj", "m_ArenaRank/m_LookFormation", "m_ArenaRank/m_Operator", "ToogleGroup" }) ui.transform.Find(panel).gameObject.SetActive(false);
            // a player's line-up shows five heads, places and master marks, laid out in the prefab
            LineUp(ui.transform.Find("m_ArenaRank/m_LookFormation").GetComponent<UI_LookFormationEquip>());
            // each board tab (a copy of the template) is one of the form's tabs, its toggle wired to its On_Toogle
            Wire(group, row => { UI_RankGroup board = row.GetComponent<UI_RankGroup>(); Tab(board, "_Toggle", 2, on => board.On_Toogle()); });
        }
        // the chat's friend, member and recent-whisper pickers, a member's menu and the horn start hidden until asked for
        if (ui is UIChat)
        {
            foreach (string panel in new[] { "_friendGrid", "_memberGrid", "_whisperGrid", "_memberMenu", "_chatHorn" }) ui.transform.Find(panel).gameObject.SetActive(false);
            // each channel's input shows with its tab, as the prefab's toggle switches it
            foreach (string channel in new[] { "Camp", "World", "Guild", "Friend" })
            {
                UIToggle toggle = (UIToggle)Field(ui, "_toggle" + channel).GetValue(ui);
                GameObject input = ((Component)Field(ui, "_input" + channel).GetValue(ui)).gameObject;
                EventDelegate.Add(toggle.onChange, () => input.SetActive(toggle.value));
            }
        }
        // the chat's and the rank's tabs: the prefab wires each toggle to its handler; each screen's tabs are one group
        string[] tabs = ui is UIChat ? new[] { "_toggleCamp", "OnToggleCamp", "_toggleWorld", "OnToggleWorld", "_toggleGuild", "OnToggleGuild", "_toggleFriend", "OnToggleFriend", "_toggleShield", "OnToggleShield" }
            : ui is UI_Rank ? new[] { "m_ToogleArean", "OnToogleArena", "m_ToogleTower", "OnToogleTower", "m_ToogleWorldBoss", "OnToogleWorldboss" } : new string[0];
        for (int i = 0; i < tabs.Length; i += 2)
        {
            string handler = tabs[i + 1];
            Tab(ui, tabs[i], ui is UIChat ? 1 : 2, on => EngineHost.Call(ui.gameObject, handler, null));
        }
        // the mail's lists and reader refer to the form and its writer, as in its prefab; the two lists are tab pages (one group), the
        // unread list's shown at the start, each tab also wired to OnToggleChange; the reader's five attachment icons sit in its scroll view
        if (ui is UI_Mail)
        {
            foreach (UI_MailContainer mails in ui.GetComponentsInChildren<UI_MailContainer>(true))
                Field(mails, "_mail").SetValue(mails, ui);
            foreach ((string name, string page) in new[] { ("_ToggleUnRead", "_MailUnRead"), ("_ToggleMarkRead", "_MailMarkRead") })
            {
                UIToggle toggle = new GameObject(name).AddComponent<UIToggle>();
                toggle.group = 16;
                toggle.value = page == "_MailUnRead";
                toggle.transform.SetParent(ui.transform, false);
                GameObject list = ((Component)Field(ui, page).GetValue(ui)).gameObject;
                list.SetActive(toggle.value);
                EventDelegate.Add(toggle.onChange, () => { list.SetActive(toggle.value); ((UI_Mail)ui).OnToggleChange(); });
            }
            UI_MailRead read = ui.GetComponentsInChildren<UI_MailRead>(true)[0];
            Field(read, "_Mail").SetValue(read, ui);
            UnityEngine.Object.Destroy(((Component)Field(read, "_MailWrite").GetValue(read)).gameObject);
            Field(read, "_MailWrite").SetValue(read, Field(ui, "_MailWrite").GetValue(ui));
            Slots(read, "_listItemIcons", 5, ((Component)Field(read, "_ScrowView").GetValue(read)).transform);
        }
        // the friends' list, the recommended players and the applications each sit in their page, which the tabs show one at a time;
        // the mail writer starts hidden until asked for
        if (ui is UI_Friend)
        {
            foreach (string list in new[] { "m_FriendGrid", "m_IntroGrid", "m_ApplyGrid" })
                ui.transform.Find(list).SetParent(((GameObject)Field(ui, list.Replace("Grid", "Root")).GetValue(ui)).transform, false);
            ui.transform.Find("m_WriteMail").gameObject.SetActive(false);
            // a friend's look-up holds his head, labels and duel button, and a head for each of his five line-up heroes, hidden until it comes
            Transform lookup = ((Component)Field(ui, "m_Tweer").GetValue(ui)).transform;
            foreach (string part in new[] { "m_SpriteHead", "m_HeadFrame", "m_LabelName", "m_LabelLevel", "m_LabelVip", "m_LabelRank", "m_LabelPower", "m_BtnWrestleGo" })
                ui.transform.Find(part).SetParent(lookup, false);
            HeroHeadIcon[] heads = Enumerable.Range(0, 5).Select(i => new GameObject("m_HeroList[" + i + "]").AddComponent<HeroHeadIcon>()).ToArray();
            foreach (HeroHeadIcon head in heads) { head.transform.SetParent(lookup, false); head.gameObject.SetActive(false); }
            Field(ui, "m_HeroList").SetValue(ui, heads);
        }
        // the level look-up's swipe rewards refer to the form's own look-up, as in its prefab (not a second one that also answers the fight request);
        // the look-up shows its sweep's result in that same panel, which starts hidden with its mystery shop button
        if (ui is UI_Ectype)
        {
            Component swipe = (Component)Field(ui, "m_SwipeRewards").GetValue(ui), lookup = (Component)Field(ui, "m_Lookup").GetValue(ui);
            swipe.gameObject.SetActive(false);
            ((GameObject)Field(swipe, "_ShopBtnGo").GetValue(swipe)).SetActive(false);
            UnityEngine.Object.Destroy(((Component)Field(swipe, "_LevelLookUp").GetValue(swipe)).gameObject);
            Field(swipe, "_LevelLookUp").SetValue(swipe, lookup);
            UnityEngine.Object.Destroy(((Component)Field(lookup, "_Reward").GetValue(lookup)).gameObject);
            Field(lookup, "_Reward").SetValue(lookup, swipe);
            // the activity levels' panel starts hidden until an activity level's look-up
            ((Component)Field(lookup, "_UI_LevelLookUpActivityEctype").GetValue(lookup)).gameObject.SetActive(false);
        }
        // the tower's floors and its rank list are laid out in the prefab
        if (ui is UI_Tower)
        {
            for (int i = 0; i < 4; i++)
            {
                UI_TowerFloor floor = new GameObject("_listTowerFloors[" + i + "]").AddComponent<UI_TowerFloor>();
                floor.transform.SetParent(ui.transform, false);
                ((UI_Tower)ui)._listTowerFloors.Add(floor);
            }
            Slots((Component)Field(ui, "_TowerRank").GetValue(ui), "_listRankIcons", 3);
            // its rank, awards, rules and first clear's award start hidden until asked for
            foreach (string part in new[] { "_TowerRank", "_TowerAwards", "_TowerRuleTip", "_FirstThroughAward" }) ((Component)Field(ui, part).GetValue(ui)).gameObject.SetActive(false);
        }
        // the challenge's level icons (each team icon stands for its sub-type) and its star box's award icons are laid out in the prefab
        if (ui is UI_Challenge)
        {
            Slots(ui, "_ListSoloIcons", 3);
            Slots(ui, "_ListTeamIcons", 2);
            ((List<UI_ChallengeTeamLevelIcon>)Field(ui, "_ListTeamIcons").GetValue(ui))[0].Subtype = EctypeSubType.TeamCure;
            ((List<UI_ChallengeTeamLevelIcon>)Field(ui, "_ListTeamIcons").GetValue(ui))[1].Subtype = EctypeSubType.TeamKill;
            // its award icons sit in its star award, which starts hidden until asked for, as do its rank and rule tips; the random boss's name,
            // head and clock sit in its entry
            Slots(ui, "_lstAwardIcon", 5, ui.transform.Find("_GameObjectStarAward"));
            foreach (string part in new[] { "_GameObjectStarAward", "_ChallengeRank", "_Ruletip", "_RuleNextAwardTip" }) ui.transform.Find(part).gameObject.SetActive(false);
            foreach (string part in new[] { "m_LabelRandomBossTime", "m_RandomBossIcon", "m_LabelRamdomBoss" })
                ui.transform.Find(part).SetParent(((GameObject)Field(ui, "m_RandomBoss").GetValue(ui)).transform, false);
        }
        // the activity dungeons' difficulties (at most two to a chapter in the table): each has its unlock label and its stars in the prefab
        if (ui is UI_ActivityEctype)
        {
            foreach (string list in new[] { "m_UnlockList", "m_ListActivityDifficultyIcon" }) Slots((Component)Field(ui, "m_Difficulty").GetValue(ui), list, 2);
            // the difficulties start hidden until a chapter is picked; the random boss's name, head and clock sit in its entry
            ((Component)Field(ui, "m_Difficulty").GetValue(ui)).gameObject.SetActive(false);
            foreach (string part in new[] { "m_LabelRandomBoss", "m_SpriteRandomBoss", "m_RandomBossTime" })
                ui.transform.Find(part).SetParent(((GameObject)Field(ui, "m_GobjRandomBoss").GetValue(ui)).transform, false);
        }
        // the achievements' tabs (one group): the prefab wires the team toggles to ToggleClick and the award toggle to BtnAward; an award icon holds two
        // award slots
        UI_Achievement achieve = ui as UI_Achievement;
        if (achieve != null)
        {
            foreach (string tab in new[] { "_ToggleTeam", "_ToggleResource", "_ToggleEctype", "_ToggleTask", "_ToggleAward" })
                Tab(achieve, tab, 4, tab == "_ToggleAward" ? (Action<bool>)achieve.BtnAward : achieve.ToggleClick);
            Slots(achieve.transform.Find("_AwardGridPanel/_AwardGrid/itemPrefab").GetComponent<UI_AchievementAwardIcon>(), "m_lstAward", 2);
        }
        // the handbook's tabs: the prefab wires each toggle to OnToggleClick with its page (equipment 1, heroes 2, relics 3); they are one group
        UI_HandbookControl book = ui as UI_HandbookControl;
        if (book != null)
            foreach (string tab in new[] { "_ToggleEquipe", "_ToggleHero", "_ToggleRelic" })
            {
                int page = tab == "_ToggleEquipe" ? 1 : tab == "_ToggleHero" ? 2 : 3;
                Tab(book, tab, 5, on => book.OnToggleClick(on, page));
            }
        // the handbook pages' own tabs (a group on each page): each equipment toggle to OnToggleEquipeQuality with its quality, each hero toggle to
        // OnToggleHeroType with its type
        if (book != null)
        {
            UI_BookEquip equips = book.GetComponentsInChildren<UI_BookEquip>(true)[0];
            UI_BookHero heroes = book.GetComponentsInChildren<UI_BookHero>(true)[0];
            foreach ((Component page, string tab, int value) in new (Component, string, int)[] { (equips, "_ToggleWhite", 1), (equips, "_ToggleGreen", 2), (equips, "_ToggleBlue", 3), (equips, "_TogglePurple", 4),
                (equips, "_ToggleOrange", 5), (heroes, "_ToggleCure", 1), (heroes, "_ToggleMagic", 2), (heroes, "_ToggleDefend", 3), (heroes, "_TogglePhysical", 4) })
                Tab(page, tab, page == equips ? 6 : 7, on => { if (page == equips) equips.OnToggleEquipeQuality(on, value); else heroes.OnToggleHeroType(on, value); });
        }
        // the first pay's award list is its four award icons
        if (ui is UI_FirstPay)
            foreach (string award in new[] { "Award1", "Award2", "Award3", "Award4" })
                ((List<ItemIcon>)Field(ui, "m_lstAward").GetValue(ui)).Add((ItemIcon)Field(ui, award).GetValue(ui));
        // the sign-in's 31 days each hold a tick (shown: the month's awards hide the days not signed), a claim-again mark and a VIP badge in a
        // frame of its own; five chest labels
        if (ui is UI_Sign)
        {
            Slots(ui, "m_SpriiteSignBg", 31);
            Slots(ui, "m_SpriiteVipLv", 31);
            for (int i = 0; i < 31; i++) Panel(ui, "m_SpriiteVipLv[" + i + "]");
            // the claim-again marks and the VIP badges' frames, too, start hidden until the month's awards show them
            foreach (UISprite mark in (List<UISprite>)Field(ui, "m_SpriiteSignBg").GetValue(ui)) mark.gameObject.SetActive(false);
            foreach (UISprite badge in (List<UISprite>)Field(ui, "m_SpriiteVipLv").GetValue(ui)) badge.transform.parent.gameObject.SetActive(false);
            Component tips = (Component)Field(ui, "m_Tips").GetValue(ui);
            tips.gameObject.SetActive(false); // a chest's award preview starts hidden until its chest is tapped
            // the preview's grid holds four award icons and their names
            foreach (string list in new[] { "m_ItemList", "m_ItemName" }) Slots(tips, list, 4, ((Component)Field(tips, "m_Grid").GetValue(tips)).transform);
            Slots(ui, "m_lstLabelCheckBox", 5);
        }
        // the feast page: its three tier toggles (one group) wired to OnFeastToggleValue, a tip mark per tier, the shortfall label in a panel of its own;
        // a milestone row holds four award icons
        if (ui is UI_Activity)
        {
            UI_FeastActivity feast = ui.GetComponentsInChildren<UI_FeastActivity>(true)[0];
            Panel(feast, "m_LabelNeedBuy");
            foreach (string tab in new[] { "_ToggleLevel1", "_ToggleLevel2", "_ToggleLevel3" }) Tab(feast, tab, 9, feast.OnFeastToggleValue);
            Slots(feast, "m_lstToggleTip", 3);
            Component grid = (Component)Field(feast, "_Grid").GetValue(feast);
            Slots(RowTemplate(grid), "m_lstAwardIcon", 4);
            // an event's row holds an icon for each of up to five awards; the grids' panels sit in the normal page of the events' page
            Transform normal = ui.transform.Find("NormalPage");
            normal.SetParent(ui.transform.Find("_NormalActivityPage"), false);
            foreach (string list in new[] { "_ActivityGrid", "_ActivityGroupBuy", "_ActivityJJCGrid", "_ActivityGridNoTime" })
            {
                ui.transform.Find(list + "Panel").SetParent(normal, false);
                Component rows = (Component)Field(ui, list).GetValue(ui);
                Slots(RowTemplate(rows), "_ListItemIcons", 5);
            }
            // its tabs' templates (only their copies are tabs) and the pages that the tabs open start hidden
            foreach (string part in new[] { "m_ActivityToggle", "_Action", "_VipToggle", "m_LimitPackageToggle", "_ShareToggle", "_VipPackage", "_VipLimitPackage", "_SharePageObj", "m_Wucan", "m_LimitBoxFree" })
                ui.transform.Find(part).gameObject.SetActive(false);
            // the VIP packs' page and the limited packs' page are the objects that the form also names m_VipPackage and m_LimitPackage
            foreach ((string name, string page) in new[] { ("m_VipPackage", "_VipPackage"), ("m_LimitPackage", "_VipLimitPackage") })
            {
                UnityEngine.Object.Destroy((GameObject)Field(ui, name).GetValue(ui));
                Field(ui, name).SetValue(ui, ui.transform.Find(page).gameObject);
            }
            // the activity screen's tabs (the hidden templates' copies: an event's, the VIP packs', the limited packs', the stamina's, the share's) are one
            // group, each toggle wired to its tab's handler; the pages that they open, and the rules, start hidden
            foreach ((string template, string toggle, string handler) in new[] { ("m_ActivityToggle", "_Toggle", "OnToggle"), ("_VipToggle", "m_Toggle", "OnVipToggleClick"),
                ("m_LimitPackageToggle", "_Toogle", "OnToggleClick"), ("_Action", "_Toggle", "OnToggle"), ("_ShareToggle", "_Toggle", "OnToggle") })
            {
                Type type = Field(ui, template).FieldType;
                Wire((Component)Field(ui, template).GetValue(ui), row => Tab(row.GetComponent(type), toggle, 8, on => EngineHost.Call(row, handler, on.ToString())));
            }
            foreach (string page in new[] { "m_ActivityShow", "m_DoubleAward", "m_ActivityTimerBox", "m_ActivityBuy", "m_NewPeopleAward", "m_RuleTip" }) ((Component)Field(ui, page).GetValue(ui)).gameObject.SetActive(false);
        }
        // the task screen's tabs (one group): the prefab wires each toggle to its handler with its state
        UI_Task task = ui as UI_Task;
        if (task != null)
        {
            Tab(task, "m_ToggleMain", 10, task.OnToggleMain);
            Tab(task, "m_ToggleDaily", 10, task.OnToggleDaily);
            // a task's row is a button wired to OnTaskSelect with its row
            Component rows = (Component)Field(task, "m_Grid").GetValue(task);
            Wire(RowTemplate(rows), row => UIEventListener.Get(row).onClick += go => task.OnTaskSelect(row.GetComponent<TaskIcon>()));
            // the claim and go-to buttons and the award icons sit in the task's details, which the form hides with no task to show
            foreach (string part in new[] { "m_ButtonReward", "m_ButtonNavigation", "m_RewardIcons0", "m_RewardIcons1", "m_RewardIcons2" })
                task.transform.Find(part).SetParent(((GameObject)Field(task, "m_DetailRoot").GetValue(task)).transform, false);
        }
        // the pay form: the VIP page's paging arrows each sit in a button of their own; its pages' pay buttons show the form's pay goods page,
        // which holds the goods' list
        if (ui is UI_Pay)
        {
            ui.transform.Find("_PayGrid").SetParent(ui.transform.Find("_PayGo"), false);
            UI_VIPManager vip = ui.GetComponentsInChildren<UI_VIPManager>(true)[0];
            foreach (string arrow in new[] { "_LeftSignGo", "_RightSignGo" })
            {
                Panel(vip, arrow);
                vip.transform.Find(arrow + "Panel").gameObject.AddComponent<UIButton>();
            }
            foreach (Component page in new Component[] { vip.GetComponentsInChildren<UI_VIP>(true)[0], vip.GetComponentsInChildren<UI_VIPSuper>(true)[0] })
                Field(page, "_PayGo").SetValue(page, ui.transform.Find("_PayGo").gameObject);
        }
        // the raid teams: the team list and the joined team's panel refer to the form's own ones (the list to itself), as in its prefab;
        // a team's icon holds a job logo for each of its places, the list's team detail a hero head for each
        if (ui is UI_BossRainTeam)
        {
            Component list = (Component)Field(ui, "m_GuildBossLst").GetValue(ui), join = (Component)Field(ui, "m_TeamJoin").GetValue(ui);
            foreach ((Component owner, string field, Component part) in new[] { (list, "m_TeamJoin", join), (list, "m_GuildBossLst", list), (join, "m_GuildBossLst", list) })
            {
                Component placeholder = (Component)Field(owner, field).GetValue(owner);
                if (placeholder != null) { placeholder.gameObject.SetActive(false); UnityEngine.Object.Destroy(placeholder.gameObject); }
                Field(owner, field).SetValue(owner, part);
            }
            Component grid = (Component)Field(list, "m_Grid").GetValue(list);
            Slots(RowTemplate(grid), "m_SpriteLogo", 5);
            Component detail = (Component)Field(list, "m_BossTeamDetail").GetValue(list);
            Slots(detail, "m_lstHero", 5);
            detail.gameObject.SetActive(false); // the team detail starts hidden until a row's detail button
            ((Component)Field(ui, "m_CreatTeam").GetValue(ui)).gameObject.SetActive(false); // its team creation starts hidden until asked for
            foreach (string menu in new[] { "m_OperaLeader", "m_OperaNormal" }) ((GameObject)Field(join, menu).GetValue(join)).SetActive(false); // until a member's tap
            // a member's card shows its exit button only on the player's own card
            Component card = RowTemplate((Component)Field(join, "m_Grid").GetValue(join));
            ((GameObject)Field(card, "m_BtnExit").GetValue(card)).SetActive(false);
        }
        // the guild line-up's five helper place marks are laid out in the prefab
        if (ui is UI_GuildEmbattle)
            Slots(ui, "m_HirePosMarks", 5);
        // the guild nest's chapter copies its level and boss icons from prefabs (not in the scene); its rules start hidden, as do the look-up's rank,
        // boss skills and contributions
        if (ui is UI_GuildNestChapter)
        {
            foreach (string template in new[] { "m_PrefabIcon", "m_PrefabBoss" }) ((Component)Field(ui, template).GetValue(ui)).transform.SetParent(Resources.Load<GameObject>("LoopGridItems").transform, false);
            ((Component)Field(ui, "m_GuildRule").GetValue(ui)).gameObject.SetActive(false);
        }
        if (ui is UI_GuildNestLookup)
            foreach (string part in new[] { "m_GuildRank", "m_SkillInfo", "m_Contribute" }) ((Component)Field(ui, part).GetValue(ui)).gameObject.SetActive(false);
        // the encounter's award icons are laid out in the prefab
        if (ui is UI_Encounter)
        {
            Slots(ui, "_listAwardItems", 3);
            LineUp((Component)Field(ui, "_LookFormationEquip").GetValue(ui));
            foreach (string part in new[] { "_RuleTip", "_LookFormationEquip" }) ((Component)Field(ui, part).GetValue(ui)).gameObject.SetActive(false); // its rules and line-ups start hidden until asked for
        }
        // the pet screen's three food icons and three pet places
        if (ui is UI_Pet)
        {
            Slots(ui, "_listFoodIcons", 3);
            Slots(ui, "_ListPetIcons", 3);
            // its hunt starts hidden; the hunt's settlement holds a pet icon for each of the three places and hides that hunt on closing
            Component seek = (Component)Field(ui, "_PetSeek").GetValue(ui), settlement = (Component)Field(seek, "_Settlement").GetValue(seek);
            Slots(settlement, "_ListPetSeekIcon", 3);
            seek.gameObject.SetActive(false);
            settlement.gameObject.SetActive(false); // the settlement starts hidden until the awards
            Field(settlement, "_PeekSeek").SetValue(settlement, seek);
            ((GameObject)Field(seek, "_FindMonsterRareEffect").GetValue(seek)).SetActive(false); // a rare find's effect, only for a rare one
        }
        // the guild pets' scene: three hunting places, each with its head, gift badge and count, bars, model root and lock
        if (ui is UI_GuildPet)
        {
            foreach (string list in new[] { "m_lstSheepHeadIcon", "m_GobjAwardTip", "m_GobjSlider", "m_lstLabel", "m_lstPetRoot", "m_LockPet" })
                Slots(ui, list, 3);
            // its pet panel and hunt rules start hidden until asked for; the other players' pet name is a template that only its copies show
            foreach (string part in new[] { "_petInspector", "m_PetRole", "m_LblOtherPetName" }) ui.transform.Find(part).gameObject.SetActive(false);
        }
        // the profession screen's three job nodes, each button with its press scale
        if (ui is UI_Profession)
        {
            Slots(ui, "_ProfessionNodes", 3);
            foreach (UI_ProfessionNode node in (List<UI_ProfessionNode>)Field(ui, "_ProfessionNodes").GetValue(ui))
            {
                node._Button.gameObject.AddComponent<UIButtonScale>();
                // a tap on a job's hero picture switches the hero to that job (OnBtnChangeJob), as the prefab wires it
                UIEventListener.Get(node._TextureAvtar.gameObject).onClick += go => typeof(UI_ProfessionNode).GetMethod("OnBtnChangeJob", F).Invoke(node, new object[] { go });
            }
            // its exp feeding panel and its new job's show start hidden
            foreach (string panel in new[] { "_ProEatExpWaterControl", "_ShowPro" }) ((Component)Field(ui, panel).GetValue(ui)).gameObject.SetActive(false);
            // each job tab (a row of its grid) is wired to its OnToggle
            Wire(RowTemplate((Component)Field(ui, "_GridToggles").GetValue(ui)), ProfessionTab);
        }
        // the camp war's map holds a point for each row of the dot table, in its order
        if (ui is UI_COC)
        {
            Component dots = (Component)Field(ui, "_MapDots").GetValue(ui);
            Slots(dots, "_listDots", 3);
            // its situation panel's fighter lists sit in a scroll view
            ((Component)Field(ui, "_suituation").GetValue(ui)).gameObject.AddComponent<UIScrollView>();
            // its rule, a point's detail, the situation and the fight confirmation start hidden until asked for
            foreach (string panel in new[] { "_COCRuleTip", "_MapDots/_DotDetail", "_suituation", "_FightConfirmYesNo" }) ui.transform.Find(panel).gameObject.SetActive(false);
        }
        // the bag's tabs (one group): the prefab wires each to OnToggleChange with its index
        UI_Bag bag = ui as UI_Bag;
        // the bag's grid lays its icons five to a row, a hundred apart
        if (bag != null)
        {
            Component grid = bag.transform.Find("_Grid").GetComponent<BagGrid>();
            foreach (var (cell, value) in new[] { ("maxPerLine", 5), ("cellWidth", 100), ("cellHeight", 100) })
                typeof(BagGrid).BaseType.GetField(cell, F).SetValue(grid, value);
        }
        if (bag != null)
            for (int i = 1; i <= 5; i++)
            {
                int index = i;
                UIToggle tab = bag.transform.Find("_ContainerTypeToggle" + i).GetComponent<UIToggle>();
                tab.group = 13;
                EventDelegate.Add(tab.onChange, () => bag.OnToggleChange(tab, index));
            }
        // the bag's exp feeding refers to the bag; its two hero-type toggles (masters 1, retinues 2; one group) are wired to OnHeroTypeToggleChange;
        // it starts hidden, as do the compose panel and the item's panel, until the bag opens them; the grid and the item's panel sit in
        // the bag's content, which the exp feeding hides
        if (bag != null)
        {
            foreach (string panel in new[] { "_EatExpWater", "m_UICompose", "m_UIDescPanel" }) bag.transform.Find(panel).gameObject.SetActive(false);
            foreach (string part in new[] { "_Grid", "m_UIDescPanel" }) bag.transform.Find(part).SetParent(bag.transform.Find("_BagContentGo"), false);
            UI_BagEatExpWater eat = (UI_BagEatExpWater)Field(bag, "_EatExpWater").GetValue(bag);
            Field(eat, "_Bag").SetValue(eat, bag);
            foreach ((string name, int type) in new[] { ("_ToggleMaster", 1), ("_ToggleRetinue", 2) })
            {
                UIToggle toggle = new GameObject(name).AddComponent<UIToggle>();
                toggle.group = 14;
                toggle.transform.SetParent(eat.transform, false);
                EventDelegate.Add(toggle.onChange, () => eat.OnHeroTypeToggleChange(toggle.value, type));
            }
        }
        TextLists(ui);
        // the race's entry page holds an icon for each of the day's five pets; a pet's look-up, the results and the rules start hidden until asked for
        if (ui is UI_Handbookinger)
        {
            Slots((Component)Field(ui, "m_HandbookingerEnter").GetValue(ui), "m_lstIcon", 5);
            foreach (string part in new[] { "m_HandbookingerPetLookUp", "m_HandbookingerResult", "m_Rule" }) ((Component)Field(ui, part).GetValue(ui)).gameObject.SetActive(false);
        }
        Templates(ui);
    }

    // The profession panel stands beside the camp panel (which hides itself on confirming) and starts hidden.
    static IEnumerable<Type> CreateRole()
    {
        // the scene's battle init (pvp) hands its map info to the arena data, which the profession's model reads
        GameObject init = new GameObject("BattleInit");
        init.SetActive(false);
        PSBattleInit battleInit = init.AddComponent<PSBattleInit>();
        Field(battleInit, "_isPvp").SetValue(battleInit, true);
        Field(battleInit, "_cgInfo").SetValue(battleInit, null);
        init.SetActive(true);
        yield return typeof(UI_CreateRole);
        UI_CreateRole form = UnityEngine.Object.FindObjectOfType<UI_CreateRole>();
        // each camp's marks sit in a group of their own, which the other camp's choice hides
        Panel(form, "_SpriteLMMarks");
        Panel(form, "_SpriteBLMarks");
        // each camp's notice starts hidden until its camp is chosen
        foreach (string tip in new[] { "_LMTip", "_BLTip" }) form.transform.Find(tip).gameObject.SetActive(false);
        // each notice holds its title, name and text
        foreach (string label in new[] { "_LabelLmTipTitle", "_LabelLmTipName", "_LabelLmTip", "_LabelBLTipTitle", "_LabelBLTipName", "_LabelBLTip" })
            form.transform.Find(label).SetParent(form.transform.Find(label.StartsWith("_LabelLm") ? "_LMTip" : "_BLTip"), false);
        Transform select = form.transform.Find("_ProSelect");
        select.SetParent(null, false);
        select.gameObject.SetActive(false);
        // the stand-in fills parts two levels deep: the profession grid gets its own parts here
        ProfessionToggleGrid grid = new GameObject("_GridToggles").AddComponent<ProfessionToggleGrid>();
        grid.transform.SetParent(select, false);
        UnityEngine.Object.Destroy(select.Find("_GridToggles").gameObject);
        typeof(UI_ProfessionSlect).GetField("_GridToggles", F).SetValue(select.GetComponent<UI_ProfessionSlect>(), grid);
        // each profession tab (a row of the grid) is wired to its OnToggle
        Wire(RowTemplate(grid), ProfessionTab);
        Templates(form);
        Templates(select);
    }

    // The city's camera rig holds its Camera in a child; MainCity looks the rig up on Awake.
    static IEnumerable<Type> MainCityScene()
    {
        yield return typeof(MainCityCamera);
        MainCityCamera rig = UnityEngine.Object.FindObjectOfType<MainCityCamera>();
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        camera.transform.SetParent(rig.transform, false);
        typeof(MainCityCamera).GetField("_camera", F).SetValue(rig, camera);
        yield return typeof(MainCity);
        MainCity city = UnityEngine.Object.FindObjectOfType<MainCity>();
        Panel(city, "m_FeastTip");
        Panel(city, "m_LabelOnlineTimeAward");
        Panel(city, "m_GuildBossTip");
        // the city's buildings, each with its collider, named as MainCity.OnClick tells them apart; a tap that hits no widget
        // falls through to MainCity, which raycasts the scene
        foreach (string building in new[] { "zhucheng_baicengta", "zhucheng_yingxiongzhaomu", "zhucheng_zahuodian", "zhucheng_wuqijia", "zhucheng_renwu",
            "zhucheng_youxiang", "zhucheng_baoguo", "Master", "zhucheng_fuben", "zhucheng_sword", "zhucheng_jingjichang", "zhucheng_gonghui",
            "zhucheng_gonggao", "huodongfb", "TYyang" })
            new GameObject(building).AddComponent<BoxCollider>();
        // the mystery shop's merchant is its walker, which MainCity shows only while the shop is open
        Component merchant = (Component)Field(city, "_SecretWalker").GetValue(city);
        merchant.name = "TYshirenmo";
        merchant.gameObject.AddComponent<BoxCollider>();
        UICamera.fallThrough = city.gameObject;
        yield return typeof(MainSetting);
        // its head and frame pickers start hidden
        MainSetting setting = UnityEngine.Object.FindObjectOfType<MainSetting>();
        GameObject heads = (GameObject)Field(setting, "m_IconSwitch").GetValue(setting);
        heads.SetActive(false);
        heads.AddComponent<HeadIconSelect>();
        GameObject frames = (GameObject)Field(setting, "m_FrameSwitch").GetValue(setting);
        frames.SetActive(false);
        frames.AddComponent<FrameSelect>();
        // the seven setting toggles sit in the setting page, the gift code's input and label in its page, the player's head, frame and labels
        // in the info page, the info and gift code pages in theirs, the sign input in its page and the register inputs in the register form;
        // the code's award and the register form start hidden until a gift's reply and the bind button
        foreach ((string page, string[] parts) in new[] { ("m_SettingPage", new[] { "m_ToggleSound", "m_ToggleMusic", "m_ToggleWing", "m_TogglePowerSaveMode",
            "m_ToggleLuanchAction", "m_ToggleDinnerAction", "m_ToggleFullAction" }), ("m_CDKeyPage", new[] { "m_InputCDKey", "m_LabelCDKey" }),
            ("m_HeroInfoPage", new[] { "m_PlayerIcon", "m_HeadFrame", "m_LabelID", "m_LabelGuild", "m_LabelLv", "m_LabelExp", "m_LabelPlayerName" }),
            ("m_InfoAndCDkeyPage", new[] { "m_HeroInfoPage", "m_CDKeyPage" }),
            ("m_SignSettingPage", new[] { "m_InputSign" }), ("_fromRegister", new[] { "_RegisterInputAccount", "_RegisterInputPwd", "_RegisterInputPwdProtection" }) })
            foreach (string part in parts) setting.transform.Find(part).SetParent(((GameObject)Field(setting, page).GetValue(setting)).transform, false);
        // each setting toggle (no tab set) calls its handler with its value
        foreach ((string field, Action<bool> handler) in new (string, Action<bool>)[] { ("m_ToggleSound", setting.OnToggleSound), ("m_ToggleMusic", setting.OnToggleMusic),
            ("m_ToggleWing", setting.OnToggleWing), ("m_TogglePowerSaveMode", setting.OnTogglePowerSaveMode), ("m_ToggleLuanchAction", setting.OnToggleLuanchAction),
            ("m_ToggleDinnerAction", setting.OnToggleDinnerAction), ("m_ToggleFullAction", setting.OnToggleFullAction) })
            Tab(setting, field, 0, handler);
        foreach (string part in new[] { "m_CodeAward", "_fromRegister" }) setting.transform.Find(part).gameObject.SetActive(false);
        // the player's head (its tap opens the settings, which start hidden), VIP and guide buttons
        GameObject player = new GameObject("PlayerIcon");
        player.SetActive(false);
        PlayerIcon icon = player.AddComponent<PlayerIcon>();
        UnityEngine.Object.Destroy((GameObject)Field(icon, "m_Setting").GetValue(icon));
        Field(icon, "m_Setting").SetValue(icon, setting.gameObject);
        player.SetActive(true);
        // the GM command panel stands in the city, hidden
        GameObject gm = new GameObject("UI_GMCmd");
        gm.SetActive(false);
        gm.AddComponent<UI_GMCmd>();
        Templates(setting);
        Templates(gm.transform);
    }

    // The battle camera of a fight scene; the race's camera runs in race mode.
    static void BattleCamera(bool race)
    {
        GameObject camera = new GameObject("BattleCamera");
        camera.SetActive(false);
        camera.AddComponent<Camera>();
        camera.AddComponent<Animation>();
        typeof(PSBattleCamera).GetField("_isRace", F).SetValue(camera.AddComponent<PSBattleCamera>(), race);
        camera.SetActive(true);
    }

    // A dungeon scene (its map name is the ectype's): the battle camera; the map's way line and monster points, which
    // PSBattleInit hands on; the party's and the monsters' roots; the control with its talk; then the start.
    static IEnumerable<Type> EctypeScene()
    {
        BattleCamera(false);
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
        yield return typeof(PSSpecialEctypeControl); // in every dungeon scene; it drops itself where no guide names the dungeon
        UnityEngine.Object.FindObjectOfType<PSEctypeControl>().gameObject.AddComponent<PSBattleTalk>();
    }

    // The pet race scene: its camera (in race mode); the start with its five start points, which it reads on Awake; the control and its UI.
    static IEnumerable<Type> RaceScene()
    {
        BattleCamera(true);
        GameObject start = new GameObject("RaceStart");
        start.SetActive(false);
        Transform[] points = new Transform[5];
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = new GameObject("InitPoint" + i).transform;
            points[i].SetParent(start.transform, false);
            points[i].position = new Vector3(0, 0, 2 * i);
        }
        typeof(PSRaceStart).GetField("_initPoints", F).SetValue(start.AddComponent<PSRaceStart>(), points);
        start.SetActive(true);
        yield return typeof(PSRaceControl);
        yield return typeof(PSRaceUIControl);
        Templates(UnityEngine.Object.FindObjectOfType<PSRaceUIControl>());
    }

    // The battle form, built asleep: its challenge panel, the name plate that it copies and every settlement start hidden in its prefab;
    // its Awake shows the settlement of the fight's kind.
    static IEnumerable<Type> BattleUI()
    {
        GameObject go = new GameObject("UI_BattleControl");
        go.SetActive(false);
        UI_BattleControl ui = go.AddComponent<UI_BattleControl>();
        foreach (string field in new[] { "_battleChallenge", "_PlayerName", "_BatterSettlementArena", "_BatteSettlementEctype", "_BatteSettlemenWorldboss",
            "_BatteSettlemenGuildEctype", "_BattleSettlementWrestle", "_BatteSettlementEncounter", "_BattleSettlementChallenge" })
            ((Component)Field(ui, field).GetValue(ui)).gameObject.SetActive(false);
        // the challenge panel's three skill icons are laid out in the prefab; its ultra skill's icon starts hidden until set up
        Component challenge = (Component)Field(ui, "_battleChallenge").GetValue(ui);
        Slots(challenge, "_ListSkillsIcons", 3);
        ((Component)Field(challenge, "_SkillAoyiIcon").GetValue(challenge)).gameObject.SetActive(false);
        // the dungeons' settlement: the fail paths and the lost fight's retry sit in its lost area, each gold label in its own money row; its
        // first clear's awards, VIP sign, shop button and win and lost areas start hidden
        Component ectype = (Component)Field(ui, "_BatteSettlementEctype").GetValue(ui);
        foreach ((string part, string holder) in new[] { ("_FailIconEquip", "_LostArea"), ("_FailIconHero", "_LostArea"), ("m_LostRepeat", "_LostArea"),
            ("_LabelMoney", "m_NormalMoney"), ("m_LabelTowerMoney", "m_TowerMoney") })
            ectype.transform.Find(part).SetParent(((GameObject)Field(ectype, holder).GetValue(ectype)).transform, false);
        foreach (string part in new[] { "_FisrtThroughArea", "_VIPSign", "m_ReturnShop", "_WinArea", "_LostArea" }) ((GameObject)Field(ectype, part).GetValue(ectype)).SetActive(false);
        // the raid settlement's other members: four heads with their dkp, laid out in the prefab
        foreach (string list in new[] { "_listRiadHeros", "_listRiadLabelDKP" }) Slots((Component)Field(ui, "_BatteSettlemenGuildEctype").GetValue(ui), list, 4);
        // in each settlement panel its five shows, its back and its three stars start hidden until the fight's end shows them in turn
        foreach (string field in new[] { "_BatterSettlementArena", "_BatteSettlementEctype", "_BatteSettlemenWorldboss", "_BatteSettlemenGuildEctype",
            "_BattleSettlementWrestle", "_BatteSettlementEncounter", "_BattleSettlementChallenge" })
        {
            Component panel = (Component)Field(ui, field).GetValue(ui);
            foreach (string part in new[] { "_Show1", "_Show2", "_Show3", "_Show4", "_Show5", "_back", "_SpriteStar1", "_SpriteStar2", "_SpriteStar3" })
                panel.transform.Find(part).gameObject.SetActive(false);
        }
        // each settlement panel plays the show of its kind, which its prefab sets
        foreach ((string field, ShowType show) in new[] { ("_BatteSettlementEctype", ShowType.Ectype), ("_BatteSettlemenGuildEctype", ShowType.GuildEctype),
            ("_BatteSettlemenWorldboss", ShowType.Siege), ("_BatteSettlementEncounter", ShowType.Encounter), ("_BattleSettlementChallenge", ShowType.Challenge) })
            ((UI_BattleSettlement)Field(ui, field).GetValue(ui))._ShowType = show;
        go.SetActive(true);
        yield break;
    }

    // The arena scene: the battle camera; the init (pvp) with its map info and way line; the sides' roots; the start with its two start
    // points, which it reads on Awake; the control, which sleeps until the start wakes it.
    static IEnumerable<Type> ArenaScene()
    {
        BattleCamera(false);
        GameObject init = new GameObject("BattleInit");
        init.SetActive(false);
        GameObject line = new GameObject("WayLine");
        line.transform.SetParent(init.transform, false);
        PSWayLine wayLine = line.AddComponent<PSWayLine>();
        wayLine.wayPointList.items = new[] { new GameObject("WayPoint0").transform, new GameObject("WayPoint1").transform };
        for (int i = 0; i < 2; i++)
        {
            wayLine.wayPointList.items[i].SetParent(wayLine.transform, false);
            wayLine.wayPointList.items[i].position = new Vector3(-20 + 40 * i, 0, 0);
        }
        PSBattleInit battleInit = init.AddComponent<PSBattleInit>();
        typeof(PSBattleInit).GetField("_isPvp", F).SetValue(battleInit, true);
        typeof(PSBattleInit).GetField("_cgInfo", F).SetValue(battleInit, null);
        typeof(PSBattleInit).GetField("_wayLines", F).SetValue(battleInit, new[] { wayLine });
        init.SetActive(true);
        new GameObject("LeftBattler");
        new GameObject("RightBattler");
        yield return typeof(PSArenaControl);
        GameObject start = new GameObject("ArenaStart");
        start.SetActive(false);
        PSArenaStart arenaStart = start.AddComponent<PSArenaStart>();
        ((Transform)typeof(PSArenaStart).GetField("_leftInitPoint", F).GetValue(arenaStart)).position = new Vector3(-4, 0, 0);
        ((Transform)typeof(PSArenaStart).GetField("_rightInitPoint", F).GetValue(arenaStart)).position = new Vector3(6, 0, 0);
        start.SetActive(true);
    }

    static System.Reflection.FieldInfo Field(object owner, string field)
    {
        return owner.GetType().GetField(field, System.Reflection.BindingFlags.Public | F);
    }

    // a serialized list that the prefab fills: placeholder children (of the owner, or of the given parent) up to count
    static void Slots(Component owner, string field, int count, Transform parent = null)
    {
        System.Reflection.FieldInfo f = Field(owner, field);
        System.Collections.IList list = (System.Collections.IList)f.GetValue(owner);
        Type type = f.FieldType.GetGenericArguments()[0];
        for (int i = list.Count; i < count; i++)
        {
            GameObject go = new GameObject(field + "[" + i + "]");
            go.transform.SetParent(parent ?? owner.transform, false);
            list.Add(type == typeof(GameObject) ? (object)go : go.AddComponent(type));
        }
    }

    // A line-up's five heads, places and master marks, laid out in the prefab
    static void LineUp(Component owner)
    {
        foreach (string list in new[] { "HeadList", "SelectList", "m_ZHUBG" }) Slots(owner, list, 5);
    }

    // A grid's row template (UI_LoopGrid's itemPrefab)
    static Component RowTemplate(Component grid) => (Component)grid.GetType().BaseType.GetField("itemPrefab", F).GetValue(grid);

    // A grid's row that its prefab wires to its own parts: each copy of the row wires itself as it wakes (the stand-in's copy keeps the row's
    // handlers, bound to the row)
    static void Wire(Component row, Action<GameObject> wire) => row.gameObject.AddComponent<Wiring>().wire = wire;

    class Wiring : MonoBehaviour
    {
        public Action<GameObject> wire;
        void Awake() => wire?.Invoke(gameObject);
    }

    // A tab's toggle: one of its screen's tab set (the prefab's group; 0: a toggle on its own), wired to its handler with its state
    static void Tab(Component owner, string field, int group, Action<bool> handler)
    {
        UIToggle toggle = (UIToggle)Field(owner, field).GetValue(owner);
        toggle.group = group;
        EventDelegate.Add(toggle.onChange, () => handler(toggle.value));
    }

    // A profession tab (a row of the job grid): its toggle is wired to the tab's OnToggle
    static void ProfessionTab(GameObject row)
    {
        ProfessionToggleIcon tab = row.GetComponent<ProfessionToggleIcon>();
        Tab(tab, "_Toggle", 11, tab.OnToggle);
    }

    // A text that the code writes to a text list or a label (_DesTextList, declared MonoBehaviour: the jewel panel's attributes, an
    // item's description, the item box's) is a text list; every text list (the rules, the gold touch's record, a skill's text) is over its label.
    static void TextLists(Component root)
    {
        foreach (MonoBehaviour owner in root.GetComponentsInChildren<MonoBehaviour>(true))
        for (Type t = owner.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
        {
            System.Reflection.FieldInfo field = t.GetField("_DesTextList", F);
            if (field == null || field.FieldType != typeof(MonoBehaviour) || field.GetValue(owner) is UITextList) continue;
            field.SetValue(owner, ((Component)field.GetValue(owner)).gameObject.AddComponent<UITextList>());
        }
        foreach (UITextList list in root.GetComponentsInChildren<UITextList>(true))
            if (list.textLabel == null) list.textLabel = list.gameObject.AddComponent<UILabel>();
    }

    // A prefab's show: a tween of two seconds, played from its start (UIPlayTween), that calls back at its end
    static T Tween<T>(Component owner, EventDelegate.Callback finished) where T : UITweener
    {
        T tween = owner.gameObject.AddComponent<T>();
        tween.duration = 2f;
        tween.enabled = false;
        EventDelegate.Add(tween.onFinished, finished);
        owner.gameObject.AddComponent<UIPlayTween>().resetOnPlay = true;
        return tween;
    }

    // a show that its prefab plays each time its object is shown (an animation that plays automatically)
    class PlayOnShow : MonoBehaviour
    {
        void OnEnable() => GetComponent<UIPlayTween>().Play(true);
    }

    // A loop grid's template row (itemPrefab) is a prefab, out of the scene: only its copies, awake as they are made, are rows. The rows go
    // with the object that holds their grids (a closed form is loaded anew, with rows of its own).
    static void Templates(Component root)
    {
        Transform prefabs = Resources.Load<GameObject>("LoopGridItems").transform;
        List<Component> rows = root.gameObject.AddComponent<Prefabs>().rows;
        foreach (MonoBehaviour grid in root.GetComponentsInChildren<MonoBehaviour>(true))
            for (Type t = grid.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(UI_LoopGrid<,>) && t.GetField("itemPrefab", F).GetValue(grid) is Component row)
                {
                    row.transform.SetParent(prefabs, false);
                    rows.Add(row);
                }
    }

    class Prefabs : MonoBehaviour
    {
        public List<Component> rows = new List<Component>();
        void OnDestroy() { foreach (Component row in rows) if (row != null) Destroy(row.gameObject); }
    }

    // A widget that the code shows and hides through its parent (SetParentActiveEx) sits in a panel of its own in the prefab.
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
