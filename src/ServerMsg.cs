/*
 * Builds server-list and platform-account requests and sends them over the inherited NetSocket
 * through one lazily created shared instance. Each method fills one clientmsg message from its
 * arguments and sends it. Every method except SendMsgReqFunctionalManage then calls
 * SceneCommon.Instance.ShowLoading with the reply message type it expects and a number. There is
 * no other state between calls besides the shared instance.
 */
using clientmsg;

public class ServerMsg : NetSocket
{
	static ServerMsg s_instance = null;
	public static ServerMsg Instance {
		get {
			if (s_instance == null) {
				s_instance = new ServerMsg ();
			}
			return s_instance;
		}
	}
	#region

	public void SendServerList(bool platformAccount)
	{
		// When platformAccount is true, the request carries the current platform user's MosaicUid.
		// When it is false, an empty request is sent.
		if (platformAccount) {
			msgReqServerList msg= new msgReqServerList(){platform_account = PlatformFactory.User.MosaicUid};
			Send (msg);

		} else {
			Send (new msgReqServerList ());
		}
		// This is reached from both branches, so a loading display for msgReqServerListRes starts
		// either way.
		SceneCommon.Instance.ShowLoading<msgReqServerListRes> (5);



	} 

	#endregion


    public void SendMsgReqFunctionalManage()
    {
        // Unlike its neighbours, this request starts no loading display.
        Send(new msgReqFunctionalManage());
    }

	public void SendLoginPlatform(string bindName,string platformPassWord,string deviceNumber,bool isOnekey=false)
	{

		Send(new msgLoginPlatform{bind_name = bindName,platform_pass_word = platformPassWord,device_number = deviceNumber,one_key = isOnekey});
		SceneCommon.Instance.ShowLoading<msgLoginPlatformRes>(5);
	}

	public void SendRegisterPlatform(string bindName,string platformAccount,string platformPassWord,string deviceNumber,string PassWordBack,bool OneKey,bool IsLock)
	{
		// Registering fills exactly the same seven fields as SendBindPlatform below. Only the
		// message type and the reply type passed to ShowLoading differ.
		Send(new msgRegisteredPlatform{
			bind_name = bindName,
			platform_account = platformAccount,
			platform_pass_word = platformPassWord,
			device_number = deviceNumber,
			pass_word_back = PassWordBack,
			one_key = OneKey,
			is_lock = IsLock});
		SceneCommon.Instance.ShowLoading<msgRegisteredPlatformRes>(7);
	}

	public void SendBindPlatform(string bindName,string platformAccount,string platformPassWord,string deviceNumber,string PassWordBack,bool OneKey,bool IsLock)
	{
		Send(new msgBindPlatform{
			bind_name = bindName,
			platform_account = platformAccount,
			platform_pass_word = platformPassWord,
			device_number = deviceNumber,
			pass_word_back = PassWordBack,
			one_key = OneKey,
			is_lock = IsLock});
		SceneCommon.Instance.ShowLoading<msgBindPlatformRes>(7);
	}

	public void SendReqPlatformAccountList(string deviceNumber)
	{
		Send (new msgPlatformAccountList{ device_number = deviceNumber});
		SceneCommon.Instance.ShowLoading<msgPlatformAccountListRes> (10);
	}

	//找回密码
	public void SendMsgPasswordback(string account,string deviceId,string passwordProtection,bool isbDeviceBack)
	{
		// b_device_back passes the caller's isbDeviceBack flag through unchanged. The protection
		// answer goes into pass_word_back, the same field the register and bind messages use.
		Send (new msgPasswordback{ bind_name = account,device_number=deviceId, b_device_back = isbDeviceBack, pass_word_back = passwordProtection});
		SceneCommon.Instance.ShowLoading<msgPasswordbackRes> (10);
	}

	//修改密码
	public void SendMsgModify(bool IsDeviceBack,string bindName,string deviceNum,string passWordProtect,string newPwd)
	{
		// The new password travels in new_pass_word. The account is identified by bindName, device
		// number and protection answer, together with the device-back flag.
		Send (new msgModifyPassword{
									b_device_back = IsDeviceBack,
									bind_name = bindName,
									device_number = deviceNum,
									pass_word_back = passWordProtect,
									new_pass_word = newPwd
		});
		SceneCommon.Instance.ShowLoading<msgModifyPasswordRes> (10);
	}
}
