public enum UIFlag
{ 
	/// <summary>
	/// None and UI_MainCity share 0, so converting 0 to a name gives either one, and switch
	/// statements cannot list both.
	/// </summary>
	None		  = 0, //进入登陆页面
	UI_MainCity    = 0, 
	UI_ChangeJob  = 2, 
	UI_Chat  	  = 3, //聊天
	UI_Hero 		  = 4, //英雄
	UI_Gacha  	  = 6, //招募
	UI_HeroArray   = 7, //英雄阵型
	UI_WorldMap    = 8, //世界地图
	UI_ActivityEctype    = 9, //活动副本
	UI_Ectype    = 10, //副本
	UI_Bag    	  = 11, //背包
	UI_Star  	  = 12, //历练
	UI_Arena  	  = 13, //竞技场
	UI_Embattle   = 14, //阵型
	UI_Task 	  	  = 16, //任务
	UI_Guild  	  = 18, //公会
	UI_Tower  	  = 20, //爬塔
	UI_Mail 	  	  = 21, //邮件
	UI_Siege  	  = 22, //攻城
	UI_Bread      = 23, //神秘商店
	UI_GoldTouch  = 24, //点金手
	UI_Friend     = 25, //好友
	UI_Sign 	  	  = 26, //签到
	UI_Pay     = 27, //充值
    UI_GuildChapter = 28, //公会章程
    UI_GuildEctype = 29, //公会副本
    UI_GuildEmbattle = 30, //公会出击
    UI_GuildPet = 32, //公会巨大宠物
    UI_HeroProfession = 33, //英雄职业
    UI_Notice = 34, //公告
	/// <summary>
	/// UI_Activity is 37 and UI_Profession is 36, written out of order.
	/// </summary>
	UI_Shop = 35, //商店
	UI_Activity = 37, //活动界面
	UI_Profession = 36, //职业
	UI_FirstPayAward = 38, //首次充值领取奖励
    UI_Pet = 39, //宠物
    UI_Book = 40, //图鉴
    UI_Rank = 41, //排行榜
    UI_GuildBossRaid = 42, //工会巨大Boss
	UI_FastSetArry = 43,  //快速布阵
	UI_Handbookinger = 44,	//图签
    UI_Achievement = 45,    //成就
    UI_Farm = 46,    //牧场玩法
    UI_COC = 47, //COC
    UI_SiegeCOC = 48, //攻城战
    UI_Encounter = 49, //轮转对抗
    UI_Challenge = 50, //挑战副本
    UI_ChallengeActivityEctype= 51, //挑战事件
}
