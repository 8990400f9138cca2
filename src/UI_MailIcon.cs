using System;
using clientmsg;
using UnityEngine;
using LitJson;


public class UI_MailIcon : MonoBehaviour
{
	[SerializeField] 
	private UILabel _LabelTitle;
	
	[SerializeField] 
	private UILabel _LabelAddressor;

	[SerializeField] 
	private UILabel _LabelDate;
	
	[SerializeField] 
	private UISprite _SpriteUnread;
	
	[SerializeField] 
	private UISprite _SpriteMarkRead;

	[SerializeField] 
	private UISprite _SpriteToggleUnread;
	
	[SerializeField] 
	private UISprite _SpriteToggleMarkRead;
	
	public MailIconHandler MailIconDelegate;

	private int index;
	
	private bool _isRead;
	
    public bool IsRead
    {
        get
        {
            return _isRead;
        }
        set
        {
            _isRead = value;
        }
    }
	public int Index
	{
		get
		{
			return index;
		}
		set
		{
			index = value;
		}
	}

    void OnGUI()
    {
        gameObject.transform.position = gameObject.transform.position;
    }
	/// <summary>
	/// The index is set before parsing, so a failed content parse still leaves a clickable icon
	/// with the right id.
	/// </summary>
	public void Init(MailData mail,bool IsRead)
	{       
		_isRead = IsRead;

		index = (int)mail.mail_id;
        JsonData data;
        try
        {
            // The content is a JSON array and the title comes from its first element; parse errors
            // are only logged and the title keeps its previous text.
            data = JsonMapper.ToObject(mail.str_content);
            // A null parse returns before the sender, date and read state are drawn.
            if (data == null)
                return;
            _LabelTitle.SetTextEx(data[0]["title"].ToString());
        }
        catch (Exception ex)
        {
            Debug.LogWarning(ex.Message);
        }
		
		switch (mail.type)
		{			
			case enumMailType.ENUM_MAILTYPE_NONE:
			case enumMailType.enumMailType_Sys:
				// System mail with no sender name shows a localized tip in red; a named system
				// sender is shown in green.
				if (StringHelper.IsNullOrBlank(mail.send_mail_name))
				{
                    _LabelAddressor.SetTextEx(DataLoad.Instance.GetClientTips("UI_MailIcon1"));
					_LabelAddressor.SetColorEx(Color.red);
				}
				else
				{
					_LabelAddressor.SetTextEx(mail.send_mail_name);
					_LabelAddressor.SetColorEx(Color.green);
				}
				break;
			// User mail keeps the label's current colour, which may be left over from a recycled
			// system mail.
			case enumMailType.enumMailType_User:
				_LabelAddressor.SetTextEx(mail.send_mail_name);
				break;
		}
		
		DateTime dt = DateTimeHelper.FromTimestamp(mail.mail_time);
		// Date as zero-padded year-month-day, e.g. 2024-03-05.
		_LabelDate.SetTextEx(StringHelper.FormatEx("{0:D4}-{1:D2}-{2:D2}", new object[] { dt.Year, dt.Month, dt.Day }));

		SetRead(IsRead);//邮件状态图
		// Selection highlights are cleared here; SetToogleRead sets them again for the clicked
		// icon.
		_SpriteToggleUnread.SetActiveEx(false);
		_SpriteToggleMarkRead.SetActiveEx(false);
	}

	
	public void OnIconClick()
	{
		if (MailIconDelegate != null)
		{
			MailIconDelegate(this);
		}
	}
	
	
	public void SetToogleRead(bool value)
	{
	        // Only the highlight matching the icon's read state can show; the other is always
	        // hidden.
	        if (_isRead)
	        {
	                _SpriteToggleMarkRead.SetActiveEx(value);
	                _SpriteToggleUnread.SetActiveEx(false);
	        }
	        else
	        {
	                _SpriteToggleMarkRead.SetActiveEx(false);
	                _SpriteToggleUnread.SetActiveEx(value);
	        }
	}
	
	
	public void SetRead(bool value)
	{
		_SpriteMarkRead.SetActiveEx(value);
		_SpriteUnread.SetActiveEx(!value);
	}
	public delegate void MailIconHandler(UI_MailIcon _icon);
}
