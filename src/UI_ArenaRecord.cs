/*
 * Shows the arena fight records, newest first, in a looping grid. Each item's revenge button is
 * passed to DelegateRevenge, and its lookup button sends a view-other-data request for the rival.
 * The reply, received while the component is enabled, is wrapped in a LookupInfo and passed to
 * OnDelegateLookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_ArenaRecord : MonoBehaviour
{
    public delegate void DelegateLookup(LookupInfo info);

    public delegate void RevengeHandler(ArenaRecordIcon icon);

    public UI_ArenaRecord.DelegateLookup OnDelegateLookup;

    public UI_ArenaRecord.RevengeHandler DelegateRevenge;

    [SerializeField]
    private ArenaRecordGrid _grad;

    private void OnEnable()
    {
        MessageDispatcher.msgViewOtherDataRes += new MessageHandler<clientmsg.msgViewOtherDataRes>.DelegateProcess(this.OnMsgLookup);
    }

    private void OnDisable()
    {
        MessageDispatcher.msgViewOtherDataRes -= new MessageHandler<clientmsg.msgViewOtherDataRes>.DelegateProcess(this.OnMsgLookup);
    }

    public void Init(List<clientmsg.PVPFightRecord> recordList)
    {
        if (recordList == null)
        {
            return;
        }
        // Sorts the caller's list in place, descending by fight_time. For x=100 and y=250 the
        // comparison returns 150, so 250 comes first.
        recordList.Sort(delegate(clientmsg.PVPFightRecord x, clientmsg.PVPFightRecord y)
        {
            return (int)(y.fight_time - x.fight_time);
        });
        this._grad.Init(recordList, new UI_LoopGrid<ArenaRecordIcon, clientmsg.PVPFightRecord>.DelegateHandler(this.OnItemInit));
    }

    private void OnItemInit(ArenaRecordIcon icon, clientmsg.PVPFightRecord data)
    {
        if (null == icon)
        {
            return;
        }
        if (data == null)
        {
            return;
        }
        // The callbacks are assigned rather than added, so a reused icon keeps exactly one handler
        // for each.
        icon.Init(data);
        icon.OnRevenge = new ArenaRecordIcon.RevengeHandler(this.OnRevenge);
        icon.OnLookup = new ArenaRecordIcon.RevengeHandler(this.OnLookup);
    }

    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }

    public void OnRevenge(ArenaRecordIcon icon)
    {
        // With no subscriber, a revenge click does nothing.
        if (this.DelegateRevenge != null)
        {
            this.DelegateRevenge(icon);
        }
    }

    public void OnLookup(ArenaRecordIcon icon)
    {
        // The response comes back later through OnMsgLookup, and only while the component is
        // enabled.
        NetMsg.Instance.RequestViewOtherData(icon.RivalName, icon.RivalRoleId);
    }

    private void OnMsgLookup(clientmsg.msgViewOtherDataRes msg)
    {
        if (this.OnDelegateLookup != null)
        {
            LookupInfo obj = new LookupInfo(msg);
            this.OnDelegateLookup(obj);
        }
    }
}
