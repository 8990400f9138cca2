using System.Collections.Generic;
using clientmsg;
using UnityEngine;


public class UI_Mail : UIForm
{
    private enum PosState
    {
        None,
        Left,
        Center,
        Right,
    }
	[SerializeField] private UI_MailRead _MailRead;

	[SerializeField] private UI_MailWrite _MailWrite;  

	[SerializeField] private UI_MailContainer _MailUnRead;

	[SerializeField] private UI_MailContainer _MailMarkRead;

	[SerializeField] private Transform _MailTrans;

	[SerializeField] private UILabel _LabelMailNum;

    [SerializeField] TweenPosition m_MailPos;

    [SerializeField] TweenPosition m_WritePos;

    [SerializeField] UIScrollView m_ScrollRead;

    [SerializeField] GameObject m_ButtonClose;

    [SerializeField]
    GameObject m_BtnOneKeyObtain;

    private PosState _mailPosState;
  
	

	void OnEnable()
	{
		NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("jiemian"));
        // Each handler added here is removed in OnDisable, so reopening the form does not
        // subscribe twice.
        MessageDispatcher.msgGetMailListRes += this.OnMailInit;
        MessageDispatcher.msgSendMailRes += this.OnMailWriteRes;
        CsharpSingleton<Maildata>.Instance.DelegateMailRead += this.OnReadMailRes;
		if (_MailRead != null)
			_MailRead.OnObtainDelegate += OnMailReadObtainDelegate;
	}
	
	void OnDisable()
	{
        MessageDispatcher.msgGetMailListRes -= this.OnMailInit;
		CsharpSingleton<Maildata>.Instance.DelegateMailRead -= this.OnReadMailRes;
        MessageDispatcher.msgSendMailRes -= this.OnMailWriteRes;
        if (_MailRead != null)
			_MailRead.OnObtainDelegate -= OnMailReadObtainDelegate;
	}
	

	public override void OnShowForm(object exData)
	{
        // Resets the write panel position each time the form opens, since tweens may have moved
        // it.
        _MailWrite.gameObject.transform.localPosition = new Vector3(319, -72, 0);
		// Non-null exData is cast to string and passed to the write panel, which opens straight to
		// compose.
		if (exData != null)
		{
			SetMailItemActive(false, true, false, false);

            if (null != _MailWrite)
            {
                _MailWrite.IsFromMail = false;
                _MailWrite.InitUnFromMail((string)exData);
            }
		}
        else
        {
            ChangeMailPosState(PosState.Center);
            if (null != _MailWrite)
            {
                _MailWrite.IsFromMail = true;
            }
        }

        // When opened for a friend or guild mail, the close button is hidden; OnMailWriteCallBack
        // returns to that screen instead.
        if (CsharpSingleton<GlobalSet>.Instance.FriendMail || CsharpSingleton<GlobalSet>.Instance.GuildMail)
        {
            m_ButtonClose.SetActiveEx(false);
        }

		InitMail();
	}

    private void OnMailInit(msgGetMailListRes msg)
    {
        _MailUnRead.OnInit();
        _MailMarkRead.OnInit();
    }

    void Update()
    {
        // Re-evaluated every frame, which rebuilds the attachment list by scanning all mail each
        // time.
        m_BtnOneKeyObtain.SetActiveEx(!CsharpSingleton<Maildata>.Instance._listAccessoryUnRMails.IsNullOrEmpty());
    }

	private void InitMail()
	{
        SetMailNum();
		if (null != _MailUnRead)
		{
			_MailUnRead.IsReaded = false;
		}
		
		if (null != _MailMarkRead)
		{
			_MailMarkRead.IsReaded = true;
		}
	}


	private void SetMailNum()
	{
        // NGUI colour markup: unread count in green, then "/50" in crimson, e.g.
        // "[00ff00]3[-][dc143c]/50[-]" shows 3/50.
        _LabelMailNum.SetTextEx("[00ff00]" + CsharpSingleton<Maildata>.Instance.UnreadMailCount.ToString() + "[-][dc143c]/50[-]");
	}
	
	private void InitMailRead(int mailId, bool IsRead)
	{
		if (_mailPosState != PosState.Right)
		{
			ChangeMailPosState(PosState.Right);
		}

		if (null != _MailRead)
		{
			_MailRead.Init(mailId, IsRead);
		}
        m_ScrollRead.ResetPosition();
	}

	public void OnBtnWriteMail()
	{
        m_WritePos.ResetToBeginning();
        m_WritePos.enabled = true;
		SetMailItemActive(false, true, true);
		
		_MailWrite.Init();
	}

	public void OnBtnClose()
	{
		CsharpSingleton<UIManager>.Instance.CloseUI(UIID);  
        ChangeMailPosState(PosState.None);
	}
	
	private void SetMailSelct(UI_MailContainer container, UI_MailIcon icon)
	{
		foreach (var itemEntry in container.itemList)
		{
			if (itemEntry.Value.Index == icon.Index)
			{
				itemEntry.Value.SetToogleRead(true);
			}
			else
			{
				itemEntry.Value.SetToogleRead(false);
			}
		}
	}
	

    public void OnMailIconClick(UI_MailIcon icon)
    {
        if (null == icon)
        {
            return;
        }

        if (icon.IsRead)
        {
            SetMailSelct(_MailMarkRead, icon);
        }
        else
        {
            SetMailSelct(_MailUnRead, icon);
        }

        MailData mail = CsharpSingleton<Maildata>.Instance.GetMailFromId(icon.Index);
        if (mail == null) return;
        //如果没有相关附件
        if (mail.isread != 1 && mail.drop.Count <= 0 && mail.resources.Count <= 0)
        {
            InitMailRead(icon.Index,true);//直接读信
            NetMsg.Instance.SendMailRead(new List<int> { icon.Index });
            ShowTweeen();
        }
        else //走正常逻辑
        {
            InitMailRead(icon.Index, icon.IsRead);
        }

        ShowTweeen();
        SetMailItemActive(true, false, true);
    }

    /// <summary>
    /// 收取附件一键按钮
    /// </summary>
    public void OnMailOneKeyObtain()
    {
        // Sending the read request for attachment mail is what claims it; OnReadMailRes then
        // totals and shows the rewards.
        List<int> arryAccessory = CsharpSingleton<Maildata>.Instance._listAccessoryUnRMails;
        if (!arryAccessory.IsNullOrEmpty())
        {
            NetMsg.Instance.SendMailRead(arryAccessory);
        }
        else
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Mail1"), true, TipsType.None);
        }
        return;
    }

	public void OnToggleChange()
	{
		if (_mailPosState == PosState.Right)
		{
			ChangeMailPosState(PosState.Left);
		}
	}
	
	
	private void ChangeMailPosState( PosState _posState)
	{
		PosState posState = _posState;
		switch (posState)
		{
		case PosState.None:
			break;
		case PosState.Left:
			break;
		case PosState.Center:
			SetMailItemActive(false, false,true);
			break;
		case PosState.Right:
			SetMailItemActive(true, false, true);
			break;
		}
		// The new state is stored even for None and Left, which change no panels.
		_mailPosState = _posState;
	}
	

	private void SetMailItemActive(bool MailReadActive, bool MailWriteActive, bool MailAvtive,bool IsTweenAlpha = false)
	{
        _MailRead.gameObject.SetActiveEx(MailReadActive);
        _MailWrite.gameObject.SetActiveEx(MailWriteActive);
        _MailTrans.SetActiveEx(MailAvtive);
	}
	
	
	private void OnMailReadObtainDelegate()
	{
		ChangeMailPosState(PosState.Center);
	}
	

	private void OnMailWriteRes(msgSendMailRes msg)
	{
        SceneCommon.Instance.OpenMessageBox(DataLoad.Instance.GetClientTips("UI_Mail2"), new MessageBox.DelegateObject(OnMailWriteCallBack), null);
	}
	

	private void OnMailWriteCallBack(bool yes, object param)
	{       
        // Going through None first makes the Center transition apply even when already at Center.
        ChangeMailPosState(PosState.None);
        ChangeMailPosState(PosState.Center);

        if (CsharpSingleton<GlobalSet>.Instance.FriendMail)
        {
            CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Mail);
            SceneCommon.Instance.OpenUI( UIFlag.UI_Friend,null);
            CsharpSingleton<GlobalSet>.Instance.FriendMail = false;
        }

        if (CsharpSingleton<GlobalSet>.Instance.GuildMail)
        {
            CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Mail);
            SceneCommon.Instance.OpenUI(UIFlag.UI_Guild, null);
            CsharpSingleton<GlobalSet>.Instance.GuildMail = false;
        }
	}
	

	private void OnReadMailRes(msgReadMailRes msg)
	{
		int goldNum = 0;       
        Dictionary<int, int> dicResource = new Dictionary<int, int>();
        // Only mails still present in the unread container are counted, so ids outside it add no
        // rewards.
        for (int i = 0; i < msg.mail_id.Count; i++)
        {
            MailData mail = CsharpSingleton<Maildata>.Instance.GetMailFromId((int)msg.mail_id[i]);

            if (mail == null) continue;

            // Icons are looked up in the unread container only; the icon is then redrawn as read.
            UI_MailIcon icon = _MailUnRead.GetItem((int)mail.mail_id);
            
            if (null == icon) continue;

            icon.Init(mail, true);
            foreach (DropItemInfo dropinfo in mail.drop)
            {
                // Drops with the same id across several mails are summed, e.g. 100 + 50 of id 2
                // gives one entry of 150.
                if (!dicResource.ContainsKey((int)dropinfo.id))
                {
                    dicResource.Add((int)dropinfo.id, (int)dropinfo.num);
                }
                else
                {
                    dicResource[(int)dropinfo.id] += (int)dropinfo.num;
                }
            }
            goldNum += GetMailResource(2,mail);
        }

        List<KeyValuePair<int, int>> listItem = new List<KeyValuePair<int, int>>();
        foreach (var item in dicResource)
        {
            listItem.Add(new KeyValuePair<int, int>(item.Key, item.Value));
        }
    	SceneCommon.Instance.ShowReward(listItem, 0, 0, 0, 0, 0);

        SetMailNum();
	}
	

	private int GetMailResource(int itemId, MailData mail)
	{
		foreach (DropItemInfo info in mail.drop)
		{
			// Compares through long so the unsigned id and the int argument match without sign
			// issues; the first matching drop wins.
			if ((long)((ulong)info.id) == (long)itemId)
			{
				return (int)info.num;
			}
		}
		return 0;
	}


    public void ShowTweeen()
    {
        m_MailPos.ResetToBeginning();
        m_MailPos.enabled = true;
    }
}
