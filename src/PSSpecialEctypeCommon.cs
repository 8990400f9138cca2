/*
 * Sets up the extra data for special ectypes. A list of handlers, one per special-ectype guide, is
 * built for a given ectype id. Init picks the guide ids through DataLoad and turns each known id
 * into a SpecialEctypeData subclass. GenerateData, Load and DestroyData then run across that list.
 * In the base handler these build a helper hero from the guide's job and store it in
 * PlayerData.RetinueList, spawn its model as a left-side role, and remove the retinue entry again.
 * Init has to run first, because before that the list is empty and the three calls do nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class PSSpecialEctypeCommon : CsharpSingleton<PSSpecialEctypeCommon>
{
    #region Structure

    /// <summary>
    /// A base handler bound to one SpecialEctypeGuide. Each virtual step does nothing when the
    /// guide lookup gave null, so a missing guide row adds no helper.
    /// </summary>
    private class SpecialEctypeData
    {
        #region Value

        /// <summary>
        /// Filled by GenerateSpecialEctypeGuide in each subclass constructor. It stays null if
        /// DataLoad has no guide for that id.
        /// </summary>
        protected SpecialEctypeGuide _specialEctypeGuide = null;

        #endregion

        #region Methods

        /// <summary>
        /// Adds the guide's helper hero, with its job id and level, to the player's retinue.
        /// </summary>
        public virtual void GenerateData()
        {
            if (null != _specialEctypeGuide)
            {
                ForgeHelper(_specialEctypeGuide.HelperJobId, _specialEctypeGuide.HelperLevel);
            }
        }

        /// <summary>
        /// Undoes GenerateData by removing the retinue entry under the same helper job id.
        /// </summary>
        public virtual void DestroyData()
        {
            if (null != _specialEctypeGuide)
            {
                UnForgeHelper(_specialEctypeGuide.HelperJobId);
            }
        }

        /// <summary>
        /// Spawns the helper's model and registers it as a left-side role. It reads only the Job
        /// table, not the retinue entry.
        /// </summary>
        public virtual void Load()
        {
            if (null != _specialEctypeGuide)
            {
                LoadForgeHelper(_specialEctypeGuide.HelperJobId);
            }
        }

        /// <summary>
        /// Subclass constructors call this with their fixed guide id, so the guide is looked up
        /// once, when the handler is created.
        /// </summary>
        protected void GenerateSpecialEctypeGuide(int id)
        {
            _specialEctypeGuide = CsharpSingleton<DataLoad>.Instance.GetSpecialEctypeGuide(id);
        }

        /// <summary>
        /// Builds a CHero from the Job row and stores it in the retinue. If there is no job row,
        /// nothing is added.
        /// </summary>
        protected void ForgeHelper(int jobId, int level)
        {
            Job job = DataLoad.Instance.GetJob(jobId);
            if (null == job)
            {
                return;
            }

            // A negative level is raised to 0, so level -3 becomes 0, while positive levels pass
            // through unchanged.
            if (level < 0)
            {
                level = 0;
            }

            CHero hero = new CHero();
            hero.Index = jobId;
            hero.Profession = job.Profession;
            hero.Level = level;

            // Each of the job's six skill slots that holds a valid id is added at skill level 1.
            // Two slots with the same id give a single dictionary entry.
            if (FightSkill.ValidSkillId(job.AttackSkill))
            {
                hero.SkillDict[job.AttackSkill] = 1;
            }
            if (FightSkill.ValidSkillId(job.UltraSkill))
            {
                hero.SkillDict[job.UltraSkill] = 1;
            }
            if (FightSkill.ValidSkillId(job.TalentID1))
            {
                hero.SkillDict[job.TalentID1] = 1;
            }
            if (FightSkill.ValidSkillId(job.TalentID2))
            {
                hero.SkillDict[job.TalentID2] = 1;
            }
            if (FightSkill.ValidSkillId(job.TalentID3))
            {
                hero.SkillDict[job.TalentID3] = 1;
            }
            if (FightSkill.ValidSkillId(job.TalentID4))
            {
                hero.SkillDict[job.TalentID4] = 1;
            }

            // Attributes are parsed after profession, level and skills are set on the hero. The
            // hero is then stored under its job id, the key that UnForgeHelper removes.
            PlayerData.Instance.ParseAttribute(hero, null, true);
            PlayerData.Instance.RetinueList[(int)hero.Index] = hero;
        }

        protected void UnForgeHelper(int jobId)
        {
            PlayerData.Instance.RetinueList.Remove(jobId);
        }

        /// <summary>
        /// Instantiates the job's model, names the object after the model name and scales it by the
        /// job's scale before handing it to PSEctypeCommon.AddLeftRole with the job id.
        /// </summary>
        protected void LoadForgeHelper(int jobId)
        {
            Job job = DataLoad.Instance.GetJob(jobId);
            if (null == job)
            {
                return;
            }

            var objModel = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(job.Model);
            objModel.name = job.Model;
            objModel.MulLocalScale(job.Scale);

            CsharpSingleton<PSEctypeCommon>.Instance.AddLeftRole(objModel, jobId, false, 0ul, PlayerData.Instance, true);
        }

        #endregion
    }

    /// <summary>
    /// Binds guide id 1. Subclasses 1 to 4 and 7 to 30 differ only in the id they pass here and use
    /// the base behaviour unchanged.
    /// </summary>
    private class SpecialEctypeData1 : SpecialEctypeData
    {
        public SpecialEctypeData1()
        {
            GenerateSpecialEctypeGuide(1);
        }
    }

    private class SpecialEctypeData2 : SpecialEctypeData
    {
        public SpecialEctypeData2()
        {
            GenerateSpecialEctypeGuide(2);
        }
    }

    private class SpecialEctypeData3 : SpecialEctypeData
    {
        public SpecialEctypeData3()
        {
            GenerateSpecialEctypeGuide(3);
        }
    }

    private class SpecialEctypeData4 : SpecialEctypeData
    {
        public SpecialEctypeData4()
        {
            GenerateSpecialEctypeGuide(4);
        }
    }

    /// <summary>
    /// Binds guide id 5. On top of the base helper, it gives the master character skill 99996 at
    /// level 1 for as long as the data exists.
    /// </summary>
    private class SpecialEctypeData5 : SpecialEctypeData
    {
        /// <summary>
        /// Remembers the exact master instance changed by GenerateData, so DestroyData removes the
        /// skill from that same object.
        /// </summary>
        private CHero _master;

        public SpecialEctypeData5()
        {
            GenerateSpecialEctypeGuide(5);
        }

        /// <summary>
        /// The base helper is added first. The master is then fetched and given the skill. If there
        /// is no master, only the helper is added.
        /// </summary>
        public override void GenerateData()
        {
            base.GenerateData();

            _master = PlayerData.Instance.GetMasterEctype();
            if (null != _master)
            {
                _master.SkillDict[99996] = 1;
            }
        }

        /// <summary>
        /// Removes the helper and then takes skill 99996 away from the stored master. Without a
        /// prior GenerateData, _master is null and only the base removal runs.
        /// </summary>
        public override void DestroyData()
        {
            base.DestroyData();

            if (null != _master)
            {
                _master.SkillDict.Remove(99996);
            }
        }
    }

    /// <summary>
    /// Same as SpecialEctypeData5 but bound to guide id 6, so it also adds and removes skill 99996
    /// on the master.
    /// </summary>
    private class SpecialEctypeData6 : SpecialEctypeData
    {
        private CHero _master;

        public SpecialEctypeData6()
        {
            GenerateSpecialEctypeGuide(6);
        }

        public override void GenerateData()
        {
            base.GenerateData();

            _master = PlayerData.Instance.GetMasterEctype();
            if (null != _master)
            {
                _master.SkillDict[99996] = 1;
            }
        }

        public override void DestroyData()
        {
            base.DestroyData();

            if (null != _master)
            {
                _master.SkillDict.Remove(99996);
            }
        }
    }

    /// <summary>
    /// Guide id 7, with the plain base behaviour.
    /// </summary>
    private class SpecialEctypeData7 : SpecialEctypeData
    {
        public SpecialEctypeData7()
        {
            GenerateSpecialEctypeGuide(7);
        }
    }

    private class SpecialEctypeData8 : SpecialEctypeData
    {
        public SpecialEctypeData8()
        {
            GenerateSpecialEctypeGuide(8);
        }
    }

    private class SpecialEctypeData9 : SpecialEctypeData
    {
        public SpecialEctypeData9()
        {
            GenerateSpecialEctypeGuide(9);
        }
    }

    private class SpecialEctypeData10 : SpecialEctypeData
    {
        public SpecialEctypeData10()
        {
            GenerateSpecialEctypeGuide(10);
        }
    }

    private class SpecialEctypeData11 : SpecialEctypeData
    {
        public SpecialEctypeData11()
        {
            GenerateSpecialEctypeGuide(11);
        }
    }

    private class SpecialEctypeData12 : SpecialEctypeData
    {
        public SpecialEctypeData12()
        {
            GenerateSpecialEctypeGuide(12);
        }
    }

    private class SpecialEctypeData13 : SpecialEctypeData
    {
        public SpecialEctypeData13()
        {
            GenerateSpecialEctypeGuide(13);
        }
    }

    private class SpecialEctypeData14 : SpecialEctypeData
    {
        public SpecialEctypeData14()
        {
            GenerateSpecialEctypeGuide(14);
        }
    }

    private class SpecialEctypeData15 : SpecialEctypeData
    {
        public SpecialEctypeData15()
        {
            GenerateSpecialEctypeGuide(15);
        }
    }

    /// <summary>
    /// Guide id 16, with the plain base behaviour.
    /// </summary>
    private class SpecialEctypeData16 : SpecialEctypeData
    {
        public SpecialEctypeData16()
        {
            GenerateSpecialEctypeGuide(16);
        }
    }

    private class SpecialEctypeData17 : SpecialEctypeData
    {
        public SpecialEctypeData17()
        {
            GenerateSpecialEctypeGuide(17);
        }
    }

    private class SpecialEctypeData18 : SpecialEctypeData
    {
        public SpecialEctypeData18()
        {
            GenerateSpecialEctypeGuide(18);
        }
    }

    private class SpecialEctypeData19 : SpecialEctypeData
    {
        public SpecialEctypeData19()
        {
            GenerateSpecialEctypeGuide(19);
        }
    }

    private class SpecialEctypeData20 : SpecialEctypeData
    {
        public SpecialEctypeData20()
        {
            GenerateSpecialEctypeGuide(20);
        }
    }

    private class SpecialEctypeData21 : SpecialEctypeData
    {
        public SpecialEctypeData21()
        {
            GenerateSpecialEctypeGuide(21);
        }
    }

    private class SpecialEctypeData22 : SpecialEctypeData
    {
        public SpecialEctypeData22()
        {
            GenerateSpecialEctypeGuide(22);
        }
    }

    private class SpecialEctypeData23 : SpecialEctypeData
    {
        public SpecialEctypeData23()
        {
            GenerateSpecialEctypeGuide(23);
        }
    }

    private class SpecialEctypeData24 : SpecialEctypeData
    {
        public SpecialEctypeData24()
        {
            GenerateSpecialEctypeGuide(24);
        }
    }

    private class SpecialEctypeData25 : SpecialEctypeData
    {
        public SpecialEctypeData25()
        {
            GenerateSpecialEctypeGuide(25);
        }
    }

    private class SpecialEctypeData26 : SpecialEctypeData
    {
        public SpecialEctypeData26()
        {
            GenerateSpecialEctypeGuide(26);
        }
    }

    private class SpecialEctypeData27 : SpecialEctypeData
    {
        public SpecialEctypeData27()
        {
            GenerateSpecialEctypeGuide(27);
        }
    }

    private class SpecialEctypeData28 : SpecialEctypeData
    {
        public SpecialEctypeData28()
        {
            GenerateSpecialEctypeGuide(28);
        }
    }

    private class SpecialEctypeData29 : SpecialEctypeData
    {
        public SpecialEctypeData29()
        {
            GenerateSpecialEctypeGuide(29);
        }
    }

    /// <summary>
    /// Guide id 30, the highest id that GetSpecialEctypeDataFromId maps to a handler.
    /// </summary>
    private class SpecialEctypeData30 : SpecialEctypeData
    {
        public SpecialEctypeData30()
        {
            GenerateSpecialEctypeGuide(30);
        }
    }

    #endregion

    #region Value

    /// <summary>
    /// Starts empty, so GenerateData, DestroyData and Load do nothing until Init replaces the list.
    /// </summary>
    private List<SpecialEctypeData> _listSpecialEctypeData = new List<SpecialEctypeData>();

    #endregion

    #region Methods

    /// <summary>
    /// Replaces the list outright. DestroyData is not called on the previous entries.
    /// </summary>
    public void Init(int ectypeId)
    {
        _listSpecialEctypeData = GetSpecialEctypeDataListFromEctypeId(ectypeId);
    }

    /// <summary>
    /// Runs each handler's GenerateData in the order of the guide ids.
    /// </summary>
    public void GenerateData()
    {
        for (int i = 0; i < _listSpecialEctypeData.Count; i++)
        {
            _listSpecialEctypeData[i].GenerateData();
        }
    }

    /// <summary>
    /// Runs each handler's DestroyData in list order. The base step removes the retinue entries
    /// that GenerateData added.
    /// </summary>
    public void DestroyData()
    {
        for (int i = 0; i < _listSpecialEctypeData.Count; i++)
        {
            _listSpecialEctypeData[i].DestroyData();
        }
    }

    /// <summary>
    /// Spawns the helper models of all handlers in list order.
    /// </summary>
    public void Load()
    {
        for (int i = 0; i < _listSpecialEctypeData.Count; i++)
        {
            _listSpecialEctypeData[i].Load();
        }
    }

    /// <summary>
    /// Returns the guide ids for an ectype in the order DataLoad gives them. isPass is true when
    /// the player's history has a record for this ectype, and DataLoad filters the guides by it.
    /// Example: if the ectype is in the history and PSBattleSetting.alwayShowTalk is false, isPass
    /// is true. Setting alwayShowTalk changes it to false.
    /// </summary>
    public List<int> GetSpecialIdListFormEctypeId(int ectypeId)
    {
        bool isPass = PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(ectypeId);

        //特殊副本时强制显示对话
        if (PSBattleSetting.alwayShowTalk == true)
        {
            isPass = false;
        }

        // An ectype with no matching guides gives an empty id list, so no handlers are made.
        List<SpecialEctypeGuide> specialEctypeGuideList = DataLoad.Instance.GetSpecialEctypeGuideListFromEctypeId(ectypeId, isPass);
        List<int> specialEctypeIdList = new List<int>();
        for (int i = 0; i < specialEctypeGuideList.Count; i++)
        {
            specialEctypeIdList.Add(specialEctypeGuideList[i].id);
        }

        return specialEctypeIdList;
    }

    /// <summary>
    /// Turns guide ids into handlers and drops any id that has no subclass. For example, ids [3,
    /// 42] give a list holding only SpecialEctypeData3.
    /// </summary>
    private List<SpecialEctypeData> GetSpecialEctypeDataListFromEctypeId(int ectypeId)
    {
        List<int> specialEctypeIdList = GetSpecialIdListFormEctypeId(ectypeId);
        List<SpecialEctypeData> listSpecialEctypeData = new List<SpecialEctypeData>();
        for (int i = 0; i < specialEctypeIdList.Count; i++)
        {
            SpecialEctypeData specialEctypeData = GetSpecialEctypeDataFromId(specialEctypeIdList[i]);
            if (null != specialEctypeData)
            {
                listSpecialEctypeData.Add(specialEctypeData);
            }
        }
        return listSpecialEctypeData;
    }

    /// <summary>
    /// Maps ids 1 to 30 to their subclass. Any other id, including 0 and negative values, returns
    /// null, which the caller skips.
    /// </summary>
    private SpecialEctypeData GetSpecialEctypeDataFromId(int id)
    {
        SpecialEctypeData specialEctypeData = null;
        switch (id)
        {
            case 1:
                {
                    specialEctypeData = new SpecialEctypeData1();
                }
                break;
            case 2:
                {
                    specialEctypeData = new SpecialEctypeData2();
                }
                break;
            case 3:
                {
                    specialEctypeData = new SpecialEctypeData3();
                }
                break;
            case 4:
                {
                    specialEctypeData = new SpecialEctypeData4();
                }
                break;
            case 5:
                {
                    specialEctypeData = new SpecialEctypeData5();
                }
                break;
            case 6:
                {
                    specialEctypeData = new SpecialEctypeData6();
                }
                break;
            case 7:
                {
                    specialEctypeData = new SpecialEctypeData7();
                }
                break;
            case 8:
                {
                    specialEctypeData = new SpecialEctypeData8();
                }
                break;
            case 9:
                {
                    specialEctypeData = new SpecialEctypeData9();
                }
                break;
            case 10:
                {
                    specialEctypeData = new SpecialEctypeData10();
                }
                break;
            case 11:
                {
                    specialEctypeData = new SpecialEctypeData11();
                }
                break;
            case 12:
                {
                    specialEctypeData = new SpecialEctypeData12();
                }
                break;
            case 13:
                {
                    specialEctypeData = new SpecialEctypeData13();
                }
                break;
            case 14:
                {
                    specialEctypeData = new SpecialEctypeData14();
                }
                break;
            case 15:
                {
                    specialEctypeData = new SpecialEctypeData15();
                }
                break;
            case 16:
                {
                    specialEctypeData = new SpecialEctypeData16();
                }
                break;
            case 17:
                {
                    specialEctypeData = new SpecialEctypeData17();
                }
                break;
            case 18:
                {
                    specialEctypeData = new SpecialEctypeData18();
                }
                break;
            case 19:
                {
                    specialEctypeData = new SpecialEctypeData19();
                }
                break;
            case 20:
                {
                    specialEctypeData = new SpecialEctypeData20();
                }
                break;
            case 21:
                {
                    specialEctypeData = new SpecialEctypeData21();
                }
                break;
            case 22:
                {
                    specialEctypeData = new SpecialEctypeData22();
                }
                break;
            case 23:
                {
                    specialEctypeData = new SpecialEctypeData23();
                }
                break;
            case 24:
                {
                    specialEctypeData = new SpecialEctypeData24();
                }
                break;
            case 25:
                {
                    specialEctypeData = new SpecialEctypeData25();
                }
                break;
            case 26:
                {
                    specialEctypeData = new SpecialEctypeData26();
                }
                break;
            case 27:
                {
                    specialEctypeData = new SpecialEctypeData27();
                }
                break;
            case 28:
                {
                    specialEctypeData = new SpecialEctypeData28();
                }
                break;
            case 29:
                {
                    specialEctypeData = new SpecialEctypeData29();
                }
                break;
            case 30:
                {
                    specialEctypeData = new SpecialEctypeData30();
                }
                break;
        }

        // A new handler is created on every call, so the same id never shares a _master between
        // two lists.
        return specialEctypeData;
    }

    #endregion
}
