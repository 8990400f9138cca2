/*
 * Holds the handbook race data for two days, today and yesterday, filled from server
 * acknowledgement messages. Process for a race-info message picks yesterdayData or todayData by
 * the message's yesterday flag and hands it to GenerateData. GenerateData overwrites the bet index
 * and event id, and rebuilds the pet table only when the message carries pets. It then invokes the
 * static callbacks: OpenHanderBookingerUI for today's data only, ReloginRefresh for either day. A
 * bet acknowledgement updates only today's bet index.
 */
using System;
using System.Collections.Generic;
using clientmsg;

public class HandbookingerData : CsharpSingleton<HandbookingerData>
{
    public delegate void OpenUI();
    public static OpenUI OpenHanderBookingerUI;
    public delegate void ReLogin();
    public static ReLogin ReloginRefresh;

    public bool isYesterday = false;
    public DateTime m_TodayMsgSendTime;
    public DateTime m_YesterdayMsgSendTime;

    public OneDayData todayData = new OneDayData();
    public OneDayData yesterdayData = new OneDayData();
    

    public class OneDayData
    {
        public int raceEventId = 0;
        /// <summary>
        /// Stays -1 until a race-info or bet message sets it.
        /// </summary>
        public int betMineIndex = -1;
        public Dictionary<int, RacePet> dicRacePet = new Dictionary<int, RacePet>();
    }

    public void Process(msgAckRaceInfo msg)
    {
        GenerateData(msg, msg.yesterday ? yesterdayData : todayData);

    }

    private void GenerateData(msgAckRaceInfo msg, OneDayData oneDayData)
    {        
        oneDayData.betMineIndex = (int)msg.raceIndex;
        oneDayData.raceEventId = (int)msg.@event;
        // An empty pet list keeps the pets from the previous message.
        if (msg.lstRacePet.Count > 0)
        {
            oneDayData.dicRacePet.Clear();

            List<RacePet> petList = new List<RacePet>();
            petList.AddRange(msg.lstRacePet);
            // Sorts ascending by rank, so rank 1 is inserted before rank 2.
            petList.Sort((RacePet a, RacePet b) => { return (int)(a.rank - b.rank); });

            for (int i = 0; i < petList.Count; i++)
            {
                // Each pet is keyed by its own race index; pets are added in rank order.
                oneDayData.dicRacePet[(int)(petList[i].raceIndex)] = petList[i];
            }
        }

        if (!(msg.yesterday) && OpenHanderBookingerUI != null)
        {
            OpenHanderBookingerUI();
        }
        if (ReloginRefresh != null)
        {
            ReloginRefresh();
        }
    }

    /// <summary>
    /// Only today's bet index is changed; yesterdayData is left as it was.
    /// </summary>
    public void Process(msgAckBetRace msg)
    {
        if (todayData != null)
        {
            todayData.betMineIndex = (int)msg.raceIndex;
        }
    }
    
}
