using System.Collections.Generic;
using UnityEngine;
using clientmsg;

public class UI_MailContainer : UI_LoopGrid<UI_MailIcon, int>
{
	[SerializeField] private UI_Mail _mail;
	
	//List为空时显示的对象
	[SerializeField]
	private GameObject _NUllMailGo;
	
	
    //是已读还是未读
    private bool m_IsReaded;

    public bool IsReaded
    {
        get
        {
            return m_IsReaded;
        }
        set
        {
            m_IsReaded = value;
        }
    }
	public void OnInit()
	{
		if (m_IsReaded)
		{
			Init(CsharpSingleton<Maildata>.Instance._listReadMials);
		}
		else
		{
			Init(CsharpSingleton<Maildata>.Instance._listUnReadMials);
		}
	}
	/// <summary>
	/// Rebuilds from the current mail data every time the container becomes active.
	/// </summary>
	void OnEnable(){
		OnInit();	
	}
	
	
	public void Init(List<int> listMails)
	{
        // The read container keeps only the first five entries (indices 0..4); unread shows all.
        List<int> list = new List<int>();
        for (int i = 0; i < listMails.Count; i++)
        {
            if (m_IsReaded && i > 4)
            {
                continue;
            }
            list.Add(listMails[i]);
        }
        // The empty-list placeholder shows when nothing is listed after the five-entry cap.
        _NUllMailGo.SetActiveEx(list.Count <= 0);
        Init(list, OnItemInit);
	}
	
	private void OnItemInit(UI_MailIcon icon, int data)
	{
        MailData mail = CsharpSingleton<Maildata>.Instance.GetMailFromId(data);
        if (mail == null) return;
		icon.Init(mail, mail.isread == 1);
		// Click handling is assigned on every item init, so recycled icons always point at this
		// mail form.
		icon.MailIconDelegate = _mail.OnMailIconClick;
	}


}
