using System;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;
public class Maildata : CsharpSingleton<Maildata>
{	
	public delegate void MailReadHandler(msgReadMailRes msg);
	public MailReadHandler DelegateMailRead;
	
	/// <summary>
	/// Keyed by mail_id cast to int; receiving a mail list again overwrites entries with the same
	/// id instead of duplicating them.
	/// </summary>
	public Dictionary<int,MailData> _DicMailDate = new Dictionary<int, MailData>();
    /// <summary>
    /// 获得已读邮件列表
    /// </summary>
    public List<int> _listReadMials
    {
        get
        {
            List<MailData> listTempday = new List<MailData>();
            //剔除未读信件
            foreach (var item in _DicMailDate)
            {
                if (item.Value.isread == 1)
                {
                    listTempday.Add(item.Value);
                }
            }
            //降序日期
            listTempday.Sort(delegate(MailData a, MailData b)
            {
                DateTime NowA = DateTimeHelper.FromTimestamp(a.mail_time);
                DateTime NowB = DateTimeHelper.FromTimestamp(b.mail_time);
                // Newest first: a positive result when b is later puts b ahead. Differences beyond
                // int range in seconds (about 68 years) would overflow the cast.
                return (int)(NowB - NowA).TotalSeconds;
            }
            );
            List<int> listMaildata = new List<int>();
            foreach (MailData item in listTempday)
            {
                listMaildata.Add((int)item.mail_id);
            }
            return listMaildata;
        }
    }
    /// <summary>
    /// 获得带附件未读邮件列表
    /// </summary>
    public List<int> _listAccessoryUnRMails
    {
        get
        {
            List<int> List = new List<int>();
            foreach (var item in  _DicMailDate)
            {
                // Anything other than 1 counts as unread, so unread and read lists together cover
                // every mail.
                if(item.Value.isread != 1)
                {
                    // A mail qualifies through either drop items or resources; the one-key claim
                    // sends exactly these ids.
                    if(item.Value.drop.Count > 0 || item.Value.resources.Count > 0)
                    {
                        List.Add(item.Key);
                    }
                }
            }
            return List;
        }
    }
	//已读邮件数量
	public int ReadMailCount
	{
		get 
		{
			int num = 0;
			foreach(var data in _DicMailDate)
			{
				if(data.Value.isread == 1)
					num++;
			}
			return num;
		}
	}
    /// <summary>
    /// 获得未读邮件列表
    /// </summary>
    public List<int> _listUnReadMials
    {
        get
        {
            List<MailData> listTempday = new List<MailData>();
            //剔除已读信件
            foreach(var item in _DicMailDate)
            {
                if(item.Value.isread != 1)
                {
                    listTempday.Add(item.Value);
                }
            }
            //降序日期
            listTempday.Sort(delegate(MailData a, MailData b)
            {
                DateTime NowA = DateTimeHelper.FromTimestamp(a.mail_time);
                DateTime NowB = DateTimeHelper.FromTimestamp(b.mail_time);
                return (int)(NowB - NowA).TotalSeconds;
            }
            );
            List<int> listMaildata = new List<int>();
            foreach (MailData item in listTempday)
            {
                listMaildata.Add((int)item.mail_id);
            }
            return listMaildata;
        }
    }
	//未读邮件数量
	public int UnreadMailCount
	{
		get 
		{
			int num = 0;
			foreach(var data in _DicMailDate)
			{
				if(data.Value.isread != 1)
					num++;
			}
			return num;
		}
	}
	//Data
	public void OnMsgGetMailList(msgGetMailListRes msg)
	{
		foreach(var data in msg.mail_data)
		{
			if(!_DicMailDate.ContainsKey((int)data.mail_id))
				_DicMailDate.Add((int)data.mail_id,data);
			else
				_DicMailDate[(int)data.mail_id] = data;
		}
	}
	//已读
	public void OnMsgReadMail(msgReadMailRes msg)
	{
		// An empty or null id list returns early, so subscribers are not notified.
		if(msg.mail_id.IsNullOrEmpty())
			return;
		for(int i = 0; i < msg.mail_id.Count; ++i)
		{
			MailData MailData = CsharpSingleton<Maildata>.Instance.GetMailFromId((int)msg.mail_id[i]);
			// Ids not held locally are skipped; the delegate still fires with the full message.
			if(MailData == null)
				continue;
			MailData.isread = 1;
		}
		// Listeners run after the flags are set, so counts read inside them already include this
		// change.
		if(DelegateMailRead != null)
			DelegateMailRead(msg);
	}
	//删除
	public void OnMsgDelMail(msgDelMailRes msg)
	{
		List<int> List = new List<int>();
		// Ids are copied out first, then removed; ids not present are ignored.
		for(int i = 0; i < msg.mail_id.Count; ++i)
		{
			List.Add((int)msg.mail_id[i]);
		}
		for(int i = 0; i < List.Count; ++i)
		{
			if(_DicMailDate.ContainsKey(List[i]))
			{
				_DicMailDate.Remove(List[i]);
			}

		}
	}
	//选择相关的Item
	public MailData GetMailFromId(int MailId)
	{
		// Returns null rather than throwing for unknown ids, and callers check for it.
		if(!_DicMailDate.ContainsKey(MailId))
			return null;
		return _DicMailDate[MailId];
	}
}
