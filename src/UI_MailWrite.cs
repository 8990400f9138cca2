/*
 * Form for writing a mail to a friend, with title, recipient and body inputs plus a friend picker
 * grid that fills the recipient when a friend is tapped. Sending checks each field in turn, then
 * that the recipient is a friend by name, then blocked words in the title and body, and only then
 * sends the request. Closing the form can return to the friend or guild screen, depending on
 * global flags that are cleared once used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 写邮件界面
/// </summary>
public class UI_MailWrite : MonoBehaviour
{
    [SerializeField]
    private UIInput _LabelTitle = null;             //输入标题
    [SerializeField]
    private UIInput _LabelAddresseer = null;        //输入收件人
    [SerializeField]
    private UIInput _LabelContant = null;           //输入内容

    [SerializeField]
    private FriendGrid m_FriendGrid;//选择收件人

    public bool IsFromMail = false;

    //初始化
    void InitFriends()
    {
        // Sorting works on a copy of the friend values, so the shared dictionary is not touched.
        List<Friend> friends = new List<Friend>(CsharpSingleton<FriendData>.Instance.m_FriendList.Values);

        //在线的排在前面
        friends.Sort((Friend a, Friend b) => 
        {
            // Online friends get a negative key, so they sort first. For example, online 5 → -5,
            // online 9 → -9 and offline 3 → 3 give the order 9, 5, 3: online friends by descending
            // id, offline by ascending id.
            int First = a.Online ? -a.RoleID : a.RoleID;
            int Second = b.Online ? -b.RoleID : b.RoleID;

            return First - Second;
        });

        List<int> idList = new List<int>();
        foreach (Friend item in friends)
        {
            idList.Add(item.RoleID);
        }

        // The grid calls OnFriendInit for each id to fill its cell.
        m_FriendGrid.Init(idList, OnFriendInit);
    }

    void OnFriendInit(FriendIcon cell, int roleID)
    {
        Friend roleData = CsharpSingleton<FriendData>.Instance.GetFriend(roleID);
        if (roleData == null)
        {
            return;//走流程应该是不会返回的
        }

        cell.Init(roleData.RoleID, roleData.Head, roleData.HeadFrame, roleData.Name, roleData.Level, roleData.Vip, roleData.Online, true);
        // Cells here only pick a recipient, so the add control is off and a tap routes to
        // OnBtnFriendClick.
        cell.EnableAdd(false);
        cell.OnClick = OnBtnFriendClick;
    }

    void OnBtnFriendClick(int roleId)
    {
        Friend roleData = CsharpSingleton<FriendData>.Instance.GetFriend(roleId);
        if (roleData == null)
        {
            return;//走流程应该是不会返回的
        }
        // The recipient is filled by name, which is what the friend check at send time compares
        // against.
        _LabelAddresseer.value = roleData.Name;
        m_FriendGrid.SetActiveEx(false);
    }
   
    /// <summary>
    /// 由于邮件界面回复进来的初始化
    /// </summary>
    /// <param name="name"></param>
    public void InitUnFromMail(string name)
    {
        // Init clears the recipient, so the name must be set after it.
        Init();
        _LabelAddresseer.value = name;
    }

    /// <summary>
    /// 写邮件界面初始化
    /// </summary>
    public void Init()
    {
        // If any input is missing, all fields are left as they are.
        if (null != _LabelTitle && null != _LabelAddresseer && null != _LabelContant)
        {
            //初始化数据
            _LabelTitle.value = string.Empty;
            //显示输入框里的灰色提示
            _LabelTitle.value = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_MailWrite1");
            _LabelAddresseer.value = string.Empty;
            _LabelContant.value = string.Empty;
            
        }
    }

    /// <summary> 点击退出按钮 </summary>
    public void OnBtnCancleClick()
    {
        //退出界面
        gameObject.SetActiveEx(false);
        // Both flags are checked independently; each opens its screen, closes the mail screen and
        // is then cleared so it applies only once.
        if (CsharpSingleton<GlobalSet>.Instance.FriendMail)
        {
            SceneCommon.Instance.OpenUI(UIFlag.UI_Friend);
            CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Mail);
            CsharpSingleton<GlobalSet>.Instance.FriendMail = false;
        }
        if (CsharpSingleton<GlobalSet>.Instance.GuildMail)
        {
            SceneCommon.Instance.OpenUI(UIFlag.UI_Guild);
            CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Mail);
            CsharpSingleton<GlobalSet>.Instance.GuildMail = false;
        }
    }
    /// <summary>
    /// 点击发送按钮
    /// </summary>
    public void OnBtnSendMail()
    {
        //检查是否为空
        if (null != _LabelTitle && null != _LabelAddresseer && null != _LabelContant)
        {
            // The checks run in the order title, recipient, content, and only the first failing
            // one shows its tip.
            if (StringHelper.Valid(_LabelTitle.value))
            {
                if (StringHelper.Valid(_LabelAddresseer.value))
                {
                    if (StringHelper.Valid(_LabelContant.value))
                    {
                        // The recipient must match a friend by name, and the blocked-word check
                        // runs only after that.
                        if (CsharpSingleton<FriendData>.Instance.IsFriendFromName(_LabelAddresseer.value))
                        {
                            if (!VeryfyUnlawfull())
                                return;
                            //发送
                            NetMsg.Instance.SendMailWrite(_LabelTitle.value, _LabelAddresseer.value, _LabelContant.value);
                        }
                        else
                        {
                            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetText("Error_Notfriend"), true, TipsType.None);
                        }
                    }
                    else
                    {
                        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_MailWrite2"), true, TipsType.None);
                    }
                }
                else
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_MailWrite3"), true, TipsType.None);
                }
            }
            else
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_MailWrite4"), true, TipsType.None);
            }
        }
    }
    /// <summary>
    /// 违禁文字识别.
    /// </summary>
    /// <returns></returns>
    public bool VeryfyUnlawfull()
    {
        // The title is checked before the body, and the first blocked word found is shown in
        // brackets after the tip; nothing is sent in that case.
        string matchWord = CsharpSingleton<DataLoad>.Instance.MatchWordBlock(_LabelTitle.value);//检查标题中是否含有关键词.
        if (!StringHelper.IsNullOrBlank(matchWord))
        {
            SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_MailWrite5") + "[" + matchWord + "]");
            return false;
        }
        matchWord = CsharpSingleton<DataLoad>.Instance.MatchWordBlock(_LabelContant.value);//检查内容中是否含有关键词.
        if (!StringHelper.IsNullOrBlank(matchWord))
        {
            SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_MailWrite5") + "[" + matchWord + "]");
            return false;
        }
        return true;
    }

    public void OnBtnFriend()
    {
        InitFriends();

        m_FriendGrid.SetActiveEx(true);
    }
    public void OnBtnFriendClose()
    {
        m_FriendGrid.SetActiveEx(false);
    }
    
    /// <summary>
    /// Unlike OnBtnCancleClick, this only hides the form and leaves the friend and guild flags
    /// untouched.
    /// </summary>
    public void FriendPageBtnClose()
    {
        //退出界面
        gameObject.SetActiveEx(false);
    }
   
}
