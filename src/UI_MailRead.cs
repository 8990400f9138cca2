/*
 * Shows one mail in detail and lets the player collect its attachments or reply. Init looks the
 * mail up by id, reads the title and body from JSON in its content, and sets the sender and
 * buttons by mail type and read state. It then fills a fixed pool of item icons, first with
 * currency resources and then with dropped items. The shared _listItemIconsIndex carries the next
 * free slot from InitResources into InitDropItems, so that order matters. Collecting sends a read
 * request, fades the panel out, hides the view and then calls OnObtainDelegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class UI_MailRead : MonoBehaviour
{
    [SerializeField]
    private UILabel _MailTitle = null;              //标题
    [SerializeField]
    private UILabel _MailAddressor = null;          //发件人
    [SerializeField]
    private UILabel _MailContant = null;            //邮件内容
    [SerializeField]
    private GameObject _ButtonActive = null;         //领取按钮
    [SerializeField]
    private UIPanel _NGUIPanel;

    [SerializeField]
    private GameObject _BtnReplayGo = null;         //回复按钮     
    [SerializeField]
    private UI_Mail _Mail = null;
    [SerializeField]
    private UI_MailWrite _MailWrite = null;
    [SerializeField]
    private UIScrollView _ScrowView = null;

    int _mailId = 0;

    //领取
    public delegate void VoidMailReadHandler();
    public VoidMailReadHandler OnObtainDelegate;

    /// <summary> 当前Item索引 </summary>
    int _listItemIconsIndex = 0;

    //奖励列表
    public List<ItemIcon> _listItemIcons = new List<ItemIcon>();

    void OnEnable()
    {
        if (null != _NGUIPanel)
        {
            //重置一下panel值
            _NGUIPanel.alpha = 1;
        }
        // Every tweener on this object restarts from its beginning each time the view opens.
        UITweener[] uiTws = gameObject.GetComponents<UITweener>();
        for (int i = 0; i < uiTws.Length; i++)
        {
            uiTws[i].tweenFactor = 0f;
            uiTws[i].PlayForward();
        }
    }

    public void Init(int MailId, bool IsRead)
    {
        // The index is reset first so reward slots are filled from the first icon again.
        _listItemIconsIndex = 0;
        
        _mailId = MailId;
        
        clientmsg.MailData mail = CsharpSingleton<Maildata>.Instance.GetMailFromId(MailId);
        if (mail == null)
        {
            // An unknown id leaves the view showing whatever it showed before.
            return;
        }

        try
        {
            // The content is read as a JSON array whose first element carries title and body. Any
            // parse or lookup error is logged and the rest of Init still runs, so the sender and
            // rewards still show.
            JsonData jsonMail = JsonMapper.ToObject(mail.str_content);
            if (jsonMail == null)
            {
                return;
            }
            _MailTitle.SetTextEx(jsonMail[0]["title"].ToString());

            string contant = jsonMail[0]["body"].ToString();

            // Literal backslash-n sequences become real breaks, and trailing whitespace is
            // dropped.
            _MailContant.SetTextEx(contant.Replace("\\n", "\n").TrimEnd());
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }

        _MailAddressor.SetTextEx(mail.send_mail_name);

        //设置回复的可用性
        _BtnReplayGo.SetActiveEx(mail.type == clientmsg.enumMailType.enumMailType_User);


        // System and untyped mails fall back to a client tip when the sender name is blank; other
        // types keep the name set above.
        switch (mail.type)
        {
            case clientmsg.enumMailType.ENUM_MAILTYPE_NONE:
            case clientmsg.enumMailType.enumMailType_Sys:
                if (StringHelper.IsNullOrBlank(mail.send_mail_name))
                {
                    _MailAddressor.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_MailIcon1"));
                }
                else
                {
                    _MailAddressor.SetTextEx(mail.send_mail_name);
                }
                break;
            case clientmsg.enumMailType.enumMailType_User:
                _MailAddressor.SetTextEx(mail.send_mail_name);
                break;
        }

        // The collect button shows only for unread mails.
        if (IsRead)
        {
            _ButtonActive.SetActiveEx(false);
        }
        else
        {
            _ButtonActive.SetActiveEx(true);
        }

        // This must run before InitDropItems, because it hides all icons and advances the slot
        // index past the resources.
        InitResources(mail.resources);

        InitDropItems(mail.drop);
        if (null != _ScrowView)
        {
            _ScrowView.ResetPosition();
        }
    }

    void InitDropItems(IList<clientmsg.DropItemInfo> Ilist)
    {
        // Drops fill the slots after the resources, and any drop past the pool size is skipped.
        // For example, 6 icons with 2 resources and 5 drops show only the first 4 drops.
        for (int i = 0; i < Ilist.Count; i++)
        {
            int iconIndex = _listItemIconsIndex + i;
            if(iconIndex >= _listItemIcons.Count)
                continue;

            CItem item = new CItem();
            item.ItemID = Ilist[i].id;
            item.ItemNum = Ilist[i].num;
            _listItemIcons[iconIndex].Init(item, false, false, 0, 0);
            _listItemIcons[iconIndex].SetActiveEx(true);
        }
    }

    void InitResources(IList<clientmsg.ResTypeData> ResList)
    {
        //初始化所有的物资
        for (int i = 0; i < _listItemIcons.Count; i++)
        {
            _listItemIcons[i].SetActiveEx(false);
        }


        // Each recognised resource type takes the next slot with a fixed item id and its amount;
        // other types are skipped without using a slot.
        for (int i = 0; i < ResList.Count; i++)
        {
            switch (ResList[i].res_type)
            {
                case clientmsg.ResourceType.ResourceType_MONEY:
                    _listItemIcons[_listItemIconsIndex].Init(1, (int)ResList[i].num, 0);
                    _listItemIcons[_listItemIconsIndex].SetActiveEx(true);
                    _listItemIconsIndex++;
                    break;
                case clientmsg.ResourceType.ResourceType_DIAMOND:
                    _listItemIcons[_listItemIconsIndex].Init(2, (int)ResList[i].num, 0);
                    _listItemIcons[_listItemIconsIndex].SetActiveEx(true);
                    _listItemIconsIndex++;
                    break;
                case clientmsg.ResourceType.ResourceType_HONOR:
                    _listItemIcons[_listItemIconsIndex].Init(3, (int)ResList[i].num, 0);
                    _listItemIcons[_listItemIconsIndex].SetActiveEx(true);
                    _listItemIconsIndex++;
                    break;
                case clientmsg.ResourceType.ResourceType_GUILD:
                    _listItemIcons[_listItemIconsIndex].Init(4, (int)ResList[i].num, 0);
                    _listItemIcons[_listItemIconsIndex].SetActiveEx(true);
                    _listItemIconsIndex++;
                    break;
                case clientmsg.ResourceType.ResourceType_CONQUER:
                    _listItemIcons[_listItemIconsIndex].Init(7, (int)ResList[i].num, 0);
                    _listItemIcons[_listItemIconsIndex].SetActiveEx(true);
                    _listItemIconsIndex++;
                    break;
                default:
                    break;
            }
        }
    }

    public void OnBtnObtainClick()
    {
        //提示背包不足
        if (CsharpSingleton<UICommom>.Instance.IsBagFull()) return;

        // The request takes a list of ids; this view only ever sends its own mail's id.
        List<int> mailIds = new List<int>();
        mailIds.Add(_mailId);
        NetMsg.Instance.SendMailRead(mailIds);

        // Without a panel, the view stays open and OnObtainDelegate is never called.
        if (null != _NGUIPanel)
        {
            StartCoroutine(TweenAlpha(0.3f));
        }
    }

    public void OnBtnReplay()
    {
        _Mail.OnBtnWriteMail();
        // InitUnFromMail clears the write form before filling the recipient with the sender name
        // shown here.
        _MailWrite.InitUnFromMail(_MailAddressor.text);
    }

    IEnumerator TweenAlpha(float time)
    {
        float curTime = 0;
        while (curTime <= time)
        {
            curTime = curTime + Time.deltaTime;
            // Lerping from the current alpha with a growing factor makes the fade faster than
            // linear. The final pass has a factor above 1, which Lerp clamps, so alpha reaches 0
            // before completion.
            _NGUIPanel.alpha = Mathf.Lerp(_NGUIPanel.alpha, 0, curTime / time);
            yield return null;
        }
        OnTweenComplete();
    }
    void OnTweenComplete()
    {
        base.gameObject.SetActiveEx(false);
        // Alpha is restored after hiding so the panel is visible when the view is reopened.
        _NGUIPanel.alpha = 1;

        if (OnObtainDelegate != null)
        {
            OnObtainDelegate();
        }
    }
}
