/*
 * Holds the client's state for the encounter battle mode and keeps it in step with server
 * messages. InitEncounterData and OnMsgNotifyEngagement copy counters and times from the server.
 * The OnMsgAck handlers rebuild the rival and helper CPVPPlayer objects through
 * RefeshEncounterRival and RefeshEncounterHelper, and listeners learn of each change through the
 * delegate fields. A fight reply stores both sides, fires the start-fight event and then loads the
 * battle map. A begin time of zero means the mode is closed, which IsEncounterOpen and the notify
 * handler both test.
 */
using System;

    public class EncounterData : CsharpSingleton<EncounterData>
    {
        public delegate void HandlerVoid();

        public delegate void HandlerAcivityPartner();

        public delegate void HandlerFight();

        /// <summary>
        /// Stored as the raw server value with no conversion, unlike LastChangeRivalTime;
        /// ClearData(true) sets it back to zero.
        /// </summary>
        public long EncountBegainTimeTicks; //遭遇战开始时间，0表示关闭
        public int EncounterNum = 1; //遭遇战第几场战斗，从1开始
        /// <summary>
        /// Derived from EncounterNum, so the third fight (3) gives level 2.
        /// </summary>
        public int EnemySkillLevel //敌方当前技能等级，从0开始
        {
            get { return EncounterNum - 1; }
        }

        public int ReqFriendToHelpNum; //已请求好友数
        public bool IsHaveHelper; //是否有本地方助战角色
        public DateTime LastChangeRivalTime; //上次对手改变时间
        public CPVPPlayer EncounterRivalData; //敌方数据
        public CPVPPlayer EncounterHelperData; //我方助战数据
        /// <summary>
        /// Fired by RefeshEncounterHelper on every call, even when no new helper data arrived.
        /// </summary>
        public HandlerAcivityPartner DelegateActivityHelper; //我方助战事件
        public HandlerFight DelegateAckStartFight; //开始战斗回复事件
        /// <summary>
        /// Fired only when a non-null rival replaces EncounterRivalData.
        /// </summary>
        public HandlerVoid DelegateRefreshRival; //敌方数据改变事件
        /// <summary>
        /// Static, unlike the other events, so it belongs to the class rather than the singleton
        /// instance; only OnMsgNotifyEngagement raises it.
        /// </summary>
        public static HandlerVoid DelegateRivalCome; //敌方

        /// <summary>
        /// 记录遭遇战信息 
        /// </summary>
        /// <param name="info"></param>
        public  void InitEncounterData(clientmsg.EngagementInfo info)
        {
            // A null message leaves all fields as they are.
            if (info == null)
            {
                return;
            }
            EncounterNum = (int) info.lastCount;
            EncountBegainTimeTicks = (long) info.lastBeginTime;
            ReqFriendToHelpNum = (int) info.reqHelpCount;
            // The change time is turned into a DateTime here, while the begin time stays a raw
            // number.
            LastChangeRivalTime = DateTimeHelper.FromTimestamp((long) info.lastChangeTime);
        }

        /// <summary>
        /// 遭遇战通知 
        /// </summary>
        /// <param name="msg"></param>
        public void OnMsgNotifyEngagement(clientmsg.msgNotifyEngagement msg)
        {
            if (msg == null)
            {
                return;
            }
            // Overwrites the same four fields as InitEncounterData before deciding whether to
            // raise the rival event.
            EncounterNum = (int) msg.lastCount;
            EncountBegainTimeTicks = (long) msg.lastBeginTime;
            ReqFriendToHelpNum = (int) msg.reqHelpCount;
            LastChangeRivalTime = DateTimeHelper.FromTimestamp((long) msg.lastChangeTime);
            // 来敌方数据
            if (EncountBegainTimeTicks != 0)
            {
                // The rival event fires only when the mode is open and the server sets show; with
                // a zero begin time or show false the fields are updated silently.
                if (!msg.show)
                {
                    return;
                }
                if (EncounterData.DelegateRivalCome != null)
                {
                    EncounterData.DelegateRivalCome();
                }
                return;
            }
        }

        /// <summary>
        /// 遭遇战回复助战请求
        /// </summary>
        public void OnMsgAckEngagementHelp(clientmsg.msgAckEngagementHelp msg)
        {
            if (msg == null)
            {
                return;
            }
            if (msg.result == clientmsg.msgAckEngagementHelp.Result.R_Succ)
            {
                // Success marks a helper as present and counts the request locally, so
                // ReqFriendToHelpNum rises by one without waiting for the next notify.
                IsHaveHelper = true;
                ReqFriendToHelpNum++;
                RefeshEncounterHelper(msg.data);
            }
            else if (msg.result == clientmsg.msgAckEngagementHelp.Result.R_Fail_FriendLimit)
            {
                // Both failure results only show a tip looked up by key; any other result code has
                // no effect.
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("EncounterData1"), true, TipsType.None);
            }
            else if (msg.result == clientmsg.msgAckEngagementHelp.Result.R_Fail_CostLimit)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("EncounterData2"), true, TipsType.None);
            }
        }

        /// <summary>
        /// 遭遇战回复数据
        /// </summary>
        public void OnMsgAckEngagementData(clientmsg.msgAckEngagementData msg)
        {
            if (msg == null)
            {
                return;
            }
            // IsHaveHelper follows whether the reply carries a helper, but a null helper keeps the
            // old EncounterHelperData, because RefeshEncounterHelper only replaces it on non-null
            // input.
            IsHaveHelper = msg.helper != null;
            RefeshEncounterHelper(msg.helper);
            // The rival is refreshed after the helper, so the helper event fires before the rival
            // event.
            RefeshEncounterRival(msg.data);
        }

        /// <summary>
        /// 遭遇战回复战斗
        /// </summary>
        public void OnMsgAckEngagementFight(clientmsg.msgAckEngagementFight msg)
        {
            if (msg == null)
            {
                return;
            }
            RefeshEncounterRival(msg.data);
            RefeshEncounterHelper(msg.helper);
            // Reset after the helper data is stored, whatever the reply holds.
            IsHaveHelper = false;
            // Listeners run before LoadEncounterEctype is called.
            if (DelegateAckStartFight != null)
            {
                DelegateAckStartFight();
            }
            LoadEncounterEctype();
        }

        /// <summary>
        /// 遭遇战回复切换对手
        /// </summary>
        public void OnMsgAckEngagementChangeData(clientmsg.msgAckEngagementChangeData msg)
        {
            if (msg == null)
            {
                return;
            }
            RefeshEncounterRival(msg.data);
            // Set after RefeshEncounterRival, so DelegateRefreshRival listeners still read the
            // previous change time.
            LastChangeRivalTime = DateTimeHelper.FromTimestamp((long) msg.lastChangeTime);
        }

        /// <summary>
        /// 刷新遭遇战敌方数据
        /// </summary>
        void RefeshEncounterRival(clientmsg.toUserPVPFightData data)
        {

            // Null data keeps the previous rival and raises no event.
            if (data == null)
            {
                return;
            }
            EncounterRivalData = new CPVPPlayer(data);
            if (DelegateRefreshRival != null)
            {
                DelegateRefreshRival();
            }
        }

        /// <summary>
        /// 刷新遭遇战助战数据
        /// </summary>
        void RefeshEncounterHelper(clientmsg.toUserPVPFightData data)
        {
            // Unlike the rival refresh, null input keeps the old helper but still raises
            // DelegateActivityHelper.
            if (data != null)
            {
                EncounterHelperData = new CPVPPlayer(data);
            }
            if (DelegateActivityHelper != null)
            {
                DelegateActivityHelper();
            }
        }

        /// <summary>
        /// 返回遭遇战是否开启
        /// </summary>
        /// <returns></returns>
        public bool IsEncounterOpen()
        {
            return EncountBegainTimeTicks != 0;
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void ClearData(bool win)
        {
            // Only a win closes the mode; helper state is cleared in both cases and EncounterNum
            // is left unchanged.
            if (win)
            {
                EncountBegainTimeTicks = 0;
            }
            IsHaveHelper = false;
            EncounterHelperData = null;

        }

        private void LoadEncounterEctype()
        {
            // Camp BL picks ectype 50001 and any other camp 50011.
            int ectypeId = (PlayerData.Instance.Camp != clientmsg.enumCampType.ENUM_CAMPTYPE_BL) ? 50011 : 50001;
            // Stored before the lookup, so the id is kept even when the table has no entry and no
            // map is loaded.
            CsharpSingleton<GlobalSet>.Instance.EctypeId = ectypeId;
            Ectype nextEctype = DataLoad.Instance.GetEctype(ectypeId);
            if (nextEctype == null)
            {
                return;
            }
            SceneCommon.Instance.LoadEctype(nextEctype.mapResourse);
        }
    }
