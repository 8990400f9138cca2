/*
 * Plays the end-of-battle result panel as a timed sequence of steps. InitSettment stores the
 * dungeon type, outcome, star count and guild-kill flag, then schedules PlayWinShow or runs
 * PlayLostShow. Those methods queue the Show1 to Show5 steps and the team level-up panel through
 * GameInvoke, at delays chosen by _ShowType. Each step turns on its panel group and fills it:
 * stars appear one at a time, winner icons and gold and experience counters come next, drop item
 * icons are spawned by a coroutine, and tutorial guides start last. _dropList, _listCurBatters and
 * _FightEndMsg are only read in this class, so they must be set before the scheduled steps fire.
 */
using System.Collections;
using System.Collections.Generic;
using clientmsg;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class UI_BattleSettlement : PauseObject
{

    #region 变量

    /// <summary>
    /// Delays in seconds handed to GameInvoke. Every reveal sequence is built from SHOW1TIME,
    /// SHOW2TIME or SHOW3TIME plus a fixed offset.
    /// </summary>
    private const float SHOW1TIME = 0.1f;
    private const float SHOW2TIME = 0.5f;
    private const float SHOW3TIME = 0.6f;
    private const float SHOW4TIME = 1.0f;
    private const float SHOW5TIME = 1.0f;

    [SerializeField]
    private UILabel _LabelMoney;

    /// <summary>
    /// Receives the same gold tween as _LabelMoney, so both labels end on the same value.
    /// </summary>
    [SerializeField]
    private UILabel m_LabelTowerMoney; 

    /// <summary>
    /// One head per pet skill trigger in the fight end message. All are hidden first, and one is
    /// re-shown for each trigger entry.
    /// </summary>
    [SerializeField]
    private List<UI_PetHeadIcon> _ListPetHeadIcon = new List<UI_PetHeadIcon>();
    

    [SerializeField]
    private ItemIcon _itemIcon;
    

    [SerializeField]
    private UIGrid _ItemGrid;

    [SerializeField]
    private UIGrid _ItemFGrid;

    [SerializeField]
    private UISprite _SpriteStar1; 

    [SerializeField]
    private UISprite _SpriteStar2;
    
    [SerializeField]
    private UISprite _SpriteStar3; 

    [SerializeField]
    private UILabel _LabelArrayEXP;

    [SerializeField]
    private GameObject _Show1; 

    [SerializeField]
    private GameObject _Show2;

    [SerializeField]
    private GameObject _Show3;

    [SerializeField]
    private GameObject _Show4;

    [SerializeField]
    private GameObject _Show5;

    [SerializeField]
    private AudioClip _ItemClip;

    /// <summary>
    /// Slot 0 is the master icon and slots 1 and up are retinue icons. InitPreWinIcon and
    /// InitWinIcon do nothing when fewer than five slots are assigned.
    /// </summary>
    [SerializeField]
    public List<UI_BatterWinIcon> _listBatterIcons = new List<UI_BatterWinIcon>();

    [SerializeField]
    private UI_BattlerStatistics _BattleStatics;

    [SerializeField]
    private GameObject _back;

    /// <summary>
    /// Selects which branch of PlayWinShow and PlayLostShow builds the reveal timeline.
    /// </summary>
    public ShowType _ShowType;

    protected EctypeType _type;

    protected bool _iswin;

    protected int _starNum;

    /// <summary>
    /// When set, InitDropItems puts the dungeon's credit award at the front of every drop list it
    /// shows.
    /// </summary>
    protected bool _isGuildKill;

    /// <summary>
    /// Its triggerInfo entries drive the pet heads and the extra silver added to the gold counters.
    /// When it is null, InitAwards uses zero extra silver.
    /// </summary>
    protected msgFightEndRes _FightEndMsg;
    /// <summary>
    /// These two lists hold the icons currently spawned into _ItemGrid and _ItemFGrid.
    /// InitDropItems clears the matching list before it refills that grid.
    /// </summary>
    private List<ItemIcon> _listItemIcons = new List<ItemIcon>();
    private List<ItemIcon> _listFirstThroughIcons = new List<ItemIcon>(); 

    protected List<DropItemInfo> _dropList = new List<DropItemInfo>();

    protected List<int> _listCurBatters = new List<int>();
    #endregion

    #region 函数
    public int EctypeId { get { return GlobalSet.Instance.EctypeId; } }

    /// <summary>
    /// A win waits before the reveal starts: 0.5 s for Challenge and 2.0 s (0.5 + 1.5) for every
    /// other show type. A loss starts its own sequence at once. The star count defaults to 0, so
    /// Show2 then shows no stars.
    /// </summary>
    public virtual void InitSettment(EctypeType type, bool IsWin = true, int starNum = 0 ,bool IsGuildKill = false)
    {
        _type = type;
        _iswin = IsWin;
        _starNum = starNum;
        _isGuildKill = IsGuildKill;
        if (IsWin)
        {
            if(_ShowType == ShowType.Challenge)
            {
                GameInvoke("PlayWinShow", SHOW2TIME);
            }
            else
            {
                GameInvoke("PlayWinShow", SHOW2TIME + 1.5F);
            }
        }
        else
        {
            PlayLostShow();
        }
    }

    /// <summary>
    /// All delays count from when this method runs. For example, a non-Tower Ectype win shows Show1
    /// at 0.1 s, the stars at 0.6 s, the awards at 1.2 s, drops at 4.2 s, guides at 5.2 s and the
    /// team panel at 5.3 s. Adding the 2.0 s wait from InitSettment puts the drops at 6.2 s.
    /// </summary>
    private void PlayWinShow()
    {
        _back.SetActiveEx(true);
        if (_ShowType == ShowType.Wrestle)
        {
            GameInvoke("Show1", SHOW3TIME);

            GameInvoke("Show4", SHOW3TIME + 0.6F);
        }
        else if (_ShowType == ShowType.Arena)
        {
            GameInvoke("Show1", SHOW3TIME);
            GameInvoke("ShowTeamUp", SHOW3TIME + 0.6F);
        }
        else if (_ShowType == ShowType.Encounter)
        {
            GameInvoke("Show1", SHOW3TIME);
            GameInvoke("Show4", SHOW3TIME + 0.6F);
            GameInvoke("Show5", SHOW3TIME + 1.6F);
        }
        else if (_ShowType == ShowType.Siege || _ShowType == ShowType.GuildEctype)
        {
            // Siege and guild dungeons skip Show1 and start with the star panel.
            GameInvoke("Show2", SHOW1TIME);
            GameInvoke("Show3", SHOW3TIME);
            GameInvoke("Show4", SHOW3TIME + 0.6F);
            GameInvoke("Show5", SHOW3TIME + 1.6F);
            GameInvoke("ShowTeamUp", SHOW3TIME + 2.6F);
        }
        else if (_ShowType == ShowType.Ectype)
        {
            GameInvoke("Show1", SHOW1TIME);
            // Tower runs skip Show2, so they show no stars, and their remaining steps run 1 s
            // apart starting at 0.7 s.
            if (_type != EctypeType.Tower)
            {
                GameInvoke("Show2", SHOW3TIME);
                GameInvoke("Show3", SHOW3TIME + 0.6F);
                GameInvoke("Show4", SHOW3TIME + 3.6F);
                GameInvoke("Show5", SHOW3TIME + 4.6F);
                GameInvoke("ShowTeamUp", SHOW3TIME + 4.7F);
            }
            else
            {
                GameInvoke("Show3", SHOW3TIME + 0.1F);
                GameInvoke("Show4", SHOW3TIME + 1.1F);
                GameInvoke("Show5", SHOW3TIME + 2.1F);
                GameInvoke("ShowTeamUp", SHOW3TIME + 2.2F);
            }
        }
        else if (_ShowType == ShowType.Challenge)
        {
            // A zero delay still goes through GameInvoke, so Show1 runs on the scheduler rather
            // than inside this call.
            GameInvoke("Show1", 0);
            GameInvoke("Show3", SHOW3TIME);
            GameInvoke("Show4", SHOW3TIME + 1);
            GameInvoke("Show5", SHOW3TIME + 2);
            GameInvoke("ShowTeamUp", SHOW3TIME + 2.1f);
        }
    }

    public delegate void VoidHandler();
    /// <summary>
    /// Matches the exit callback signature used by the wrestle panel, which passes the stored
    /// outcome.
    /// </summary>
    public delegate void BoolHandler(bool IsWin);

    /// <summary>
    /// Only the Arena, Wrestle and Encounter show types get Show2 on a loss. Wrestle also gets the
    /// drop and guide steps, 1 s apart. All other show types schedule nothing after a loss.
    /// </summary>
    private void PlayLostShow()
    {        
        if(_ShowType == ShowType.Arena || _ShowType == ShowType.Wrestle || _ShowType == ShowType.Encounter )
        {
            GameInvoke("Show2", SHOW3TIME);
        }       
        if (_ShowType == ShowType.Wrestle)
        {
            GameInvoke("Show4", SHOW3TIME + 0.6F);
            GameInvoke("Show5", SHOW3TIME + 1.6F);
        }
    }

    protected virtual void Show1()
    {
        if (null == _Show1)
        {
            return;
        }

        _Show1.SetActiveEx(true);
    }

    protected virtual void Show2()
    {
        if (null == _Show2)
        {
            return;
        }

        _Show2.SetActiveEx(true);

        // Challenge dungeons turn on the panel but skip the star logic entirely.
        if(_type == EctypeType.Challenge)
        {
            return;
        }
        
        // All three stars are hidden first so the reveal always starts blank, even if the panel
        // was shown before.
        _SpriteStar1.SetActiveEx(false);
        _SpriteStar2.SetActiveEx(false);
        _SpriteStar3.SetActiveEx(false);

        // Stars are staggered 0.2 s apart. For example, _starNum = 2 shows star 1 at 0 s and star
        // 2 at 0.2 s, and star 3 stays hidden. A value of 0 leaves all three hidden.
        if (_starNum >= 1)
        {
            GameInvoke("PlayStar1", 0.0F);           
        }

        if (_starNum >= 2)
        {
            GameInvoke("PlayStar2", 0.2F);            
        }

        if (_starNum >= 3)
        {
            GameInvoke("PlayStar3", 0.4F);            
        }
    }

    protected virtual void Show3()
    {
        if (null == _Show3)
        {
            return;
        }

        _Show3.SetActiveEx(true);

        // Challenge dungeons show the panel without winner icons or reward counters.
        if (_type == EctypeType.Challenge )
        {
            return;
        }

        InitWinIcon( _listCurBatters );

        InitAwards();
    }

    protected virtual void Show4()
    {
        if (null == _Show4)
        {
            return;
        }

        _Show4.SetActiveEx(true);

        // Spawns the stored drop list into the main item grid through the coroutine in
        // InitDropItems.
        InitDrop(_dropList);
    }

    /// <summary>
    /// Picks tutorial guides by camp and dungeon id. The BL camp uses dungeons 5, 8, 9, 10 and 16;
    /// other camps use 21, 24, 25, 26 and 32 for the same guide ids. A guide starts only when its
    /// id wrapped in braces is missing from extra data slot 1. Guide 59000 also needs the player
    /// level to reach the MasterUnlock value, and dungeon 90001 is checked for every camp. The
    /// panel is turned on after any guide starts.
    /// </summary>
    protected virtual void Show5()
    {
        string Ext = PlayerData.Instance.GetExtraData(1);
        if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
        {      
            if (GlobalSet.Instance.EctypeId == 5 && !Ext.Contains("{25000}"))
            {
                GuideAgent.Instance.StartGuide(25000);
            }
            if (GlobalSet.Instance.EctypeId == 8 && !Ext.Contains("{28000}"))
            {
                GuideAgent.Instance.StartGuide(28000);
            }
            if (GlobalSet.Instance.EctypeId == 9 && !Ext.Contains("{29000}"))
            {
                GuideAgent.Instance.StartGuide(29000);
            }
            if (GlobalSet.Instance.EctypeId == 10 && !Ext.Contains("{31000}"))
            {
                GuideAgent.Instance.StartGuide(31000);
            }
            if (GlobalSet.Instance.EctypeId == 16 && PlayerData.Instance.Level >= DataLoad.Instance.enumValue("MasterUnlock"))
            {
                if (!Ext.Contains("{59000}"))
                {
                    GuideAgent.Instance.StartGuide(59000);
                }
            }
        }
        else
        {
            if (GlobalSet.Instance.EctypeId == 21 && !Ext.Contains("{25000}"))
            {
                GuideAgent.Instance.StartGuide(25000);
            }
            if (GlobalSet.Instance.EctypeId == 24 && !Ext.Contains("{28000}"))
            {
                GuideAgent.Instance.StartGuide(28000);
            }
            if (GlobalSet.Instance.EctypeId == 25 && !Ext.Contains("{29000}"))
            {
                GuideAgent.Instance.StartGuide(29000);
            }
            if (GlobalSet.Instance.EctypeId == 26 && !Ext.Contains("{31000}"))
            {
                GuideAgent.Instance.StartGuide(31000);
            }
            if (GlobalSet.Instance.EctypeId == 32 && PlayerData.Instance.Level >= DataLoad.Instance.enumValue("MasterUnlock"))
            {
                if (!Ext.Contains("{59000}"))
                {
                    GuideAgent.Instance.StartGuide(59000);
                }
            }
        }        
        if (GlobalSet.Instance.EctypeId == 90001 && !Ext.Contains("{57000}"))
        {
            GuideAgent.Instance.StartGuide(57000);
        }
        _Show5.SetActiveEx(true);
    }

    private void ShowTeamUp()
    {
        SceneCommon.Instance.OpenTeamLevelUpPanel();
    }

    private bool FirstPass(int ectypeId)
    {
        if(!PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(ectypeId))
        {
            return true;
        }
        else
        {

            if (1 == PlayerData.Instance.m_HistoryRecord.LevelData[ectypeId].PassCount)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// All three star methods play the same clip before turning on their sprite.
    /// </summary>
    private void PlayStar1()
    {
        NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("shenglixingxing"));
        _SpriteStar1.SetActiveEx(true);
    }

    private void PlayStar2()
    {
        NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("shenglixingxing"));
        _SpriteStar2.SetActiveEx(true);
    }

    private void PlayStar3()
    {
        NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("shenglixingxing"));
        _SpriteStar3.SetActiveEx(true);
    }

    /// <summary>
    /// Turns on the given object and shakes the camera 5 times, at speed 50, distance 1 and decay
    /// 0.8, on the X and Y axes only, with a wavelength of 2π.
    /// </summary>
    public void OnShakeCamera(GameObject go)
    {
        go.SetActiveEx(true);
        StartShake(5, 50.0f, 1.0f, 0.8f, new Vector3(0.5f, 0.5f, 0.0f), Mathf.PI * 2.0f);
    }

    //-----------------震动镜头-------------------------

    private void StartShake(int numberOfShakes, float speed, float distance, float decay, Vector3 shakeAmount, float waveLength)
    {
        // All six settings are written to the shared CameraShake instance before the static Shake
        // call.
        ThinksquirrelSoftware.Utilities.CameraShake.instance.numberOfShakes = numberOfShakes;
        ThinksquirrelSoftware.Utilities.CameraShake.instance.speed = speed;
        ThinksquirrelSoftware.Utilities.CameraShake.instance.shakeAmount = shakeAmount;
        ThinksquirrelSoftware.Utilities.CameraShake.instance.distance = distance;
        ThinksquirrelSoftware.Utilities.CameraShake.instance.decay = decay;
        ThinksquirrelSoftware.Utilities.CameraShake.instance.waveLength = waveLength;

        ThinksquirrelSoftware.Utilities.CameraShake.Shake();
    }

    /// <summary>
    /// Returns before any counter tween when the dungeon row or the player's VIP row is missing. If
    /// only the VIP row is missing, the pet heads have already been updated by then.
    /// </summary>
    protected void InitAwards()
    {
        Ectype CEctype = DataLoad.Instance.GetEctype(EctypeId);
        if (CEctype == null)
        {
            return;
        }

        int addsilver = 0;
        if (_FightEndMsg != null)
        {
            addsilver = SetTrrigerPetSkill(_FightEndMsg);
        } 


        VIP _VIP = DataLoad.Instance.GetVIP(PlayerData.Instance.Vip);

        if (_VIP == null)
        {
            return;
        }

        // Tower gold is scaled by the VIP ratio in units of 1/10000. For example, a ratio of 15000
        // gives 1.5, so an AwardGold of 200 tweens to 300, and the cast truncates any fraction.
        // Other dungeon types use 1.0.
        float ratio = _type != EctypeType.Tower ? 1.0f: _VIP.TowerGoldRatio*1.0f/10000;
        // The fourth argument carries the pet-skill silver. The experience tween below passes 0
        // there.
        StartCoroutine(UICommom.Instance.TweeenNum(_LabelMoney, 0, (int)(CEctype.AwardGold * ratio), addsilver));
        StartCoroutine(UICommom.Instance.TweeenNum(m_LabelTowerMoney, 0, (int)(CEctype.AwardGold * ratio), addsilver));
        StartCoroutine(UICommom.Instance.TweeenNum(_LabelArrayEXP, 0, (int)CEctype.TeamExpAward, 0));              
    }

    /// <summary>
    /// Hides every pet head, then shows head i with the pet index of trigger entry i and sums each
    /// entry's value1 into the returned silver bonus. It returns 0 when the message or its trigger
    /// list is null.
    /// </summary>
    private int SetTrrigerPetSkill(msgFightEndRes msg)
    {
        for(int i = 0;i < _ListPetHeadIcon.Count; i++)
        {
            _ListPetHeadIcon[i].SetActiveEx(false);
        }

        if (msg == null)
        {
            return 0;
        }

        if (msg.triggerInfo == null)
        {
            return 0;
        }
        int addsilver = 0;
        for (int i = 0; i < msg.triggerInfo.Count; i++)
        {       
            
            if (i > _ListPetHeadIcon.Count - 1)
            {
                return 0;
            }

            if (null != _ListPetHeadIcon[i])
            {
                _ListPetHeadIcon[i].Init((int)msg.triggerInfo[i].pet_index);
            }
                

            _ListPetHeadIcon[i].SetActiveEx(true);

            addsilver += (int)msg.triggerInfo[i].value1;
        }

        return addsilver;
    }

    /// <summary>
    /// Hides all battler icons, then fills them from listRole pairs of role id and flag. The pair
    /// with key 0 goes to the master slot, and the rest fill slots 1, 2 and so on in order. Entries
    /// beyond the last slot are skipped. For example, [(0,true),(12,false),(7,true)] gives master
    /// true, slot 1 gets role 12 and slot 2 gets role 7.
    /// </summary>
    public void InitPreWinIcon(List<KeyValuePair<int, bool>> listRole)
    {
        if (_listBatterIcons.Count < 5 || null == listRole)
        {
            return;
        }


        for (int i = 0; i < _listBatterIcons.Count; i++)
        {
            _listBatterIcons[i].SetActiveEx(false);
        }

        if (null != _listBatterIcons[0])
        {
            for (int i = 0; i < listRole.Count; i++)
            {
                KeyValuePair<int, bool> tkey = listRole[i];
                if (tkey.Key == 0)
                {
                    _listBatterIcons[0].PreInitMaster(listRole[i].Value);
                    _listBatterIcons[0].SetActiveEx(true);
                    // Removing the master entry changes the caller's list, so the retinue loop
                    // below starts at the first non-master role.
                    listRole.RemoveAt(i);
                }
            }
        }

        for (int i = 0; i < listRole.Count; i++)
        {
            if (i + 1 >= _listBatterIcons.Count)
            {
                continue;
            }

            if (null != _listBatterIcons[i + 1])
            {
                _listBatterIcons[i + 1].PreInitRetinue(listRole[i].Key, listRole[i].Value);
                _listBatterIcons[i + 1].SetActiveEx(true);
            }

        }
    }

    /// <summary>
    /// The master icon always plays the win action. Icon i+1 plays it for each entry i, and only
    /// the count of listCurBatters decides how many retinue icons are set.
    /// </summary>
    public void InitWinIcon(List<int> listCurBatters)
    {
        if (_listBatterIcons.Count < 5 || null == listCurBatters)
        {
            return;
        }

        if (null != _listBatterIcons[0])
        {
            _listBatterIcons[0].InitMaster(ACTIONTYPE_SHOW.ACTIONTYPE_SHOW_WIN);
        }

        for (int i = 0; i < listCurBatters.Count; i++)
        {
            if (i + 1 >= _listBatterIcons.Count)
            {
                continue;
            }

            if (null != _listBatterIcons[i + 1])
            {
                _listBatterIcons[i + 1].Init(ACTIONTYPE_SHOW.ACTIONTYPE_SHOW_WIN);
            }
        }
    }
    /// <summary>
    /// Spawns into the separate first-clear grid and list, at scale 1.
    /// </summary>
    protected void InitFirstThroughDrop(List<DropItemInfo> Ilist)
    {
        StartCoroutine(InitDropItems(Ilist, _ItemFGrid, _listFirstThroughIcons, 1f));
    }
    protected void InitDrop(List<DropItemInfo> Ilist)
    {        
        StartCoroutine(InitDropItems(Ilist,_ItemGrid,_listItemIcons));
    }
    /// <summary>
    /// Coroutine that replaces a grid's icons one by one. It destroys the old children, optionally
    /// adds the guild credit item, then for each entry spawns an ItemIcon, parents it to the grid
    /// and re-lays out the grid. Hero items wait 0.4 s, open the hero showcase and wait until it is
    /// free. Other items play _ItemClip. Each item is then followed by a 0.2 s pause.
    /// </summary>
    private IEnumerator InitDropItems(List<DropItemInfo> Ilist, UIGrid ItemGrid, List<ItemIcon> listItemIcons, float size = 1)
    {
        // A null grid or an empty list leaves any old icons in place and spawns nothing.
        if (null != ItemGrid && !Ilist.IsNullOrEmpty())
        {
            ItemGrid.Reposition();
            var child = ItemGrid.GetChildList();
            foreach (var go in child)
            {
                ItemGrid.RemoveChild(go);
                // Detaching first keeps the deferred Destroy from leaving the old icon in the
                // grid's layout for the rest of this frame.
                go.transform.parent = null;
                Destroy(go.gameObject);
            }
            listItemIcons.Clear();

            if (_isGuildKill)
            {
                // Inserting at index 0 changes the list passed in, and puts the credit item first
                // on screen.
                Ectype tCEctype = DataLoad.Instance.GetEctype(EctypeId);
                if (tCEctype != null && tCEctype.AwardCreditNum != 0)
                {
                    DropItemInfo dii = new DropItemInfo();
                    dii.id = (uint)tCEctype.AwardCredit;
                    dii.num = (uint)tCEctype.AwardCreditNum;
                    Ilist.Insert(0, dii);
                }
            }
            
            for (int i = 0; i < Ilist.Count; i++)
            {
                ItemIcon item = Instantiate(_itemIcon) as ItemIcon;
                CItem CItem = new CItem();
                CItem.ItemID = (ObscuredInt)Ilist[i].id;
                CItem.ItemNum = (ObscuredInt)Ilist[i].num;
                item.Init(CItem);
                item.SetName((int)CItem.ItemID);
                item.SetIconNameColor(Color.white);
                item.SetNameEffect(UILabel.Effect.Outline, Color.black);
                listItemIcons.Add(item);
                item.SetActiveEx(true);
                item.transform.parent = ItemGrid.transform;
                item.transform.localPosition = Vector3.zero;                
                item.transform.localScale = Vector3.one * size;
                // The grid is laid out after each spawn so icons appear in position one at a time
                // rather than all at the end.
                ItemGrid.Reposition();

                if (CItem.Kind == ItemType.Hero)
                {
                    yield return new WaitForSeconds(0.4f);

                    Job job = DataLoad.Instance.GetJob(CItem.ComposeTarget);
                    if (job == null)
                    {
                        // A hero item with no job row skips both the showcase and the 0.2 s pause.
                        continue;
                    }

                    ShowHero hero = SceneCommon.Instance.OpenHeroShow(job.Profession);
                    // Checks once per frame until the hero showcase reports it is free, so the
                    // next item waits for it.
                    while (!hero.IsFree)
                    {
                        yield return null;
                    }
                }
                else
                    NGUITools.PlaySound(_ItemClip);

                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    /// <summary>
    /// Opens the statistics panel. The left team is always filled. Arena and Wrestle add the right
    /// team, while Guild and Encounter add the helpers. One max-info result is computed first and
    /// passed to each side.
    /// </summary>
    public void OnBtnStatistics()
    {
        if (null == _BattleStatics)
        {
            return;
        }

        _BattleStatics.SetActiveEx(true);

        StatisticMaxInfo tMaxInfo = SceneSingleton<UI_BattleControl>.Instance.CalculateMaxStatictisInfo();

        _BattleStatics.InitLeft(SceneSingleton<UI_BattleControl>.Instance.GetLeftRoles(), SceneSingleton<UI_BattleControl>.Instance.GetLeftStatistics(), tMaxInfo);

        if (_type == EctypeType.Arena || _type == EctypeType.Wrestle)
        {
            _BattleStatics.InitRight(SceneSingleton<UI_BattleControl>.Instance.GetRightRoles(), SceneSingleton<UI_BattleControl>.Instance.GetRightStatistics(), tMaxInfo);
        }
        else if (_type == EctypeType.Guild || _type == EctypeType.Encounter)
        {
            _BattleStatics.InitHelper(SceneSingleton<UI_BattleControl>.Instance.GetHelpersRoles(), SceneSingleton<UI_BattleControl>.Instance.GetHelperStatistics(), tMaxInfo);
        }
    }

    /// <summary>
    /// Makes every ShowSelfControl in the scene play its win animation, or its idle one on a loss.
    /// </summary>
    protected void AodienceShowWin(bool IsWin)
    {
        ShowSelfControl[] _ShowSelfControls = FindObjectsOfType<ShowSelfControl>();
        for (int i = 0; i < _ShowSelfControls.Length; i++)
        {
            if (IsWin)
            {
                _ShowSelfControls[i].PlayWin();
            }
            else
            {
                _ShowSelfControls[i].PlayIdle();
            }
        }
    }
    #endregion

}
