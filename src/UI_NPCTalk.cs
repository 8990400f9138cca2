/*
 * Plays a chain of dialogue lines linked by NPCTalk.Next and shows each one on a left or right
 * panel. Init stores the session and dialog type, pauses the battle when the first line asks for
 * it, and shows that line. A line advances by click only when its ShowTime is not positive,
 * otherwise by a timer set in ShowTalk. When the chain ends, ShowNextTalk hides the UI and then
 * either starts a guide or resumes a paused battle. For type 0 it moves the stage into fighting,
 * and for type 1 it ends the fight.
 */
using UnityEngine;
using System;

/// <summary>
/// Serializable so the inspector can fill each side's widgets as one group.
/// </summary>
[Serializable]
public class TalkUI
{
	public GameObject m_RootObject;						//点击区域
	public UITexture m_TextureHead;						//武将头像
	public UITexture m_SpriteMoster;						//高达图片
	public UISprite m_SpriteNext;						//点击Next按钮
	public UILabel m_LabelTitle;						//称谓
	public UILabel m_LabelContent;						//对话内容
}

//战斗前对话
public class UI_NPCTalk : MonoBehaviour
{
	/// <summary>
	/// GetHeadTexture swaps this head name for the left leader's job ultra drawing.
	/// </summary>
	private const string MASTER_HEAD_NAME = "LHMaster";
	[SerializeField] private TalkUI m_Left;				//左侧对话
	[SerializeField] private TalkUI m_Right;			//右侧对话
	
	private NPCTalk m_Talk;								//当前对话数据
	private bool m_isPause;								//是否暂停游戏
	private int m_sessionId;							//trigger结束ID
	private int m_typeId;								//dialog类型
	
	private PSEctypeControl __ectypeControl;
	/// <summary>
	/// Found with FindObjectOfType on first use and cached; while none exists it returns null and
	/// searches again on every access.
	/// </summary>
	private PSEctypeControl _ectypeControl
	{
		get
		{
			if (null == __ectypeControl)
			{
				__ectypeControl = (PSEctypeControl)FindObjectOfType(typeof(PSEctypeControl));
			}
			return __ectypeControl;
		}
	}
	
	void OnDisable()
	{
		m_Left.m_TextureHead.SetTextureEx(null, true);
		m_Right.m_TextureHead.SetTextureEx(null, true);
	}
	
	//新对话
	public void Init(NPCTalk talk, int sessionId, int typeId)
	{
		if (talk == null)
		{
			return;
		}
		m_typeId = typeId;
		m_sessionId = sessionId;
		// Only the first line's flag is kept, and ShowNextTalk reads it at the end of the chain to
		// decide whether to resume or start the guide.
		m_isPause = talk.IsPause;
		//对话暂停游戏
		if (m_isPause)
		{
			PauseController.PauseBattle();
		}
		ShowTalk(talk);
	}
	
	//点击Return键/点击屏幕
	public void OnTalkClick()
	{
		if (m_Talk == null)
		{
			return;
		}
		
		// Timed lines ignore clicks; they move on through the invoke scheduled in ShowTalk.
		if (m_Talk.ShowTime > 0)
		{
			return;
		}
		
		ShowNextTalk();
	}
	
	//显示下一句
	void ShowNextTalk()
	{
		NPCTalk talk = CsharpSingleton<DataLoad>.Instance.GetNPCTalk(m_Talk.Next);
		//当前对话结束
		if (talk == null)
		{
			gameObject.SetActiveEx(false);
			m_Left.m_TextureHead.SetTextureEx(null, true);
			m_Right.m_TextureHead.SetTextureEx(null, true);
			//解除暂停
			if (m_isPause)
			{
				CHero masterHero = PlayerData.Instance.GetMasterEctype();
				// Returning here also skips the ChangeStateFighting or EndFighting step below.
				if(masterHero == null)
					return;
				string skipedTalkId = PlayerData.Instance.GetExtraData(1);
				// Guide 42000 starts instead of an immediate resume only when extra data 1 lacks
				// the "{42000}" token, the master's type has more than one master, and the current
				// ectype id is none of the six listed.
				if (!skipedTalkId.Contains("{42000}")
				    && PlayerData.Instance.GetMasterFromType(masterHero.Type).Count > 1
				    && CsharpSingleton<PSEctypeCommon>.Instance.ectypeId != 99999
					&& CsharpSingleton<PSEctypeCommon>.Instance.ectypeId != 51001
					&& CsharpSingleton<PSEctypeCommon>.Instance.ectypeId != 51002
					&& CsharpSingleton<PSEctypeCommon>.Instance.ectypeId != 51003
					&& CsharpSingleton<PSEctypeCommon>.Instance.ectypeId != 51004
					&& CsharpSingleton<PSEctypeCommon>.Instance.ectypeId != 90001)
				{
					CsharpSingleton<GuideAgent>.Instance.StartGuide(42000, false);
				}
				else
				{
					PauseController.ResumeBattle();
				}
			}
			
			if(m_typeId == 0)//开场对话
			{
				// A session id of 0 or less means no stage change follows the dialogue.
				if(m_sessionId > 0 && null != _ectypeControl)
					_ectypeControl.ChangeStateFighting(m_sessionId);
			}
			else if(m_typeId == 1)//结束对话
			{
				if(m_sessionId > 0 && null != _ectypeControl)
					_ectypeControl.EndFighting();			
			}
		}
		//切换
		else
		{
			this.ShowTalk(talk);
		}
	}
	
	//改变对话显示
	void ShowTalk(NPCTalk talk)
	{
		m_Talk = talk;
		
		if (talk.EventId > 0 && null != CsharpSingleton<PSEctypeCommon>.Instance.cgInfo)
		{
			CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.ExcuteEvent(talk.EventId);
		}
		
		if (StringHelper.Valid(talk.Content))
		{
			// Turning the object off and on runs OnDisable, which clears both head textures before
			// this line sets its own.
			gameObject.SetActiveEx(false);
			gameObject.SetActiveEx(true);
			//位置
			if (talk.Position == 1)
			{
				m_Right.m_RootObject.SetActiveEx(false);
				m_Left.m_RootObject.SetActiveEx(true);
				
				// The title text is filled in but its label stays hidden.
				m_Left.m_LabelTitle.SetActiveEx(false);
				m_Left.m_LabelTitle.SetTextEx(talk.Title);
				// Content stores line breaks as a literal backslash-n, which is turned into a real
				// newline here.
				m_Left.m_LabelContent.SetTextEx(talk.Content.Replace("\\n", "\n"));
				
				m_Left.m_SpriteMoster.SetActiveEx(talk.IsMoster);
				m_Left.m_TextureHead.SetActiveEx(!talk.IsMoster);
				
				//高达
				if (talk.IsMoster)
				{
                    var uiTexture = CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(talk.Head);
                    m_Left.m_SpriteMoster.SetTextureEx(uiTexture, true);
				}
				//头像
				else
				{
					m_Left.m_TextureHead.SetTextureEx(GetHeadTexture(talk.Head), false);
				}
				
				//是否播放的下一句
				if (talk.ShowTime > 0)
				{
					//播放，隐藏按钮
					m_Left.m_SpriteNext.SetActiveEx(false);
				}
				else
				{
					//非播放，播放next动画
					m_Left.m_SpriteNext.SetActiveEx(true);
				}
			}
			//右侧
			else
			{
				m_Left.m_RootObject.SetActiveEx(false);
				m_Right.m_RootObject.SetActiveEx(true);
				
				m_Right.m_LabelTitle.SetActiveEx(false);
				m_Right.m_LabelTitle.SetTextEx(talk.Title);
				m_Right.m_LabelContent.SetTextEx(talk.Content.Replace("\\n", "\n"));
				
				m_Right.m_SpriteMoster.SetActiveEx(talk.IsMoster);
				m_Right.m_TextureHead.SetActiveEx(!talk.IsMoster);
				
				//高达
				if (talk.IsMoster)
				{
                    var uiTexture = CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(talk.Head);
					m_Right.m_SpriteMoster.SetTextureEx(uiTexture, true);
				}
				//头像
				else
				{
					m_Right.m_TextureHead.SetTextureEx(GetHeadTexture(talk.Head), false);
				}
				
				//是否播放的下一句
				if (talk.ShowTime > 0)
				{
					//播放，隐藏按钮
					m_Right.m_SpriteNext.SetActiveEx(false);
				}
				else
				{
					//非播放，播放next动画
					m_Right.m_SpriteNext.SetActiveEx(true);
				}
			}
		}
		//无内容，隐藏对话
		else
		{
			// A line with no content still becomes m_Talk and still schedules the next line below,
			// so an empty timed line acts as a silent delay or event trigger.
			gameObject.SetActiveEx(false);
			m_Left.m_TextureHead.SetTextureEx(null, true);
			m_Right.m_TextureHead.SetTextureEx(null, true);
		}

		if (m_Talk.ShowTime > 0)
		{
			if(m_Talk.IsGameTime)
			{
				if (m_Talk.Index == 1100 || m_Talk.Index == 1101)
				{
					if (PlayerData.Instance.IsSkipGuide)
					{
						_ectypeControl.GameInvoke(ShowNextTalk, 0.1f, PauseObject.UpdateType.All);
					}
					else
					{
						_ectypeControl.GameInvoke(ShowNextTalk, m_Talk.ShowTime, PauseObject.UpdateType.All);
					}
				}
				else
				{
					_ectypeControl.GameInvoke(ShowNextTalk, m_Talk.ShowTime, PauseObject.UpdateType.All);
				}
			}
			else
			{
				// Lines without IsGameTime use Unity's own Invoke on this component instead of the
				// stage controller's GameInvoke.
				Invoke("ShowNextTalk", m_Talk.ShowTime);
			}
		}
	}
	
	//获取头像
	private Texture GetHeadTexture(string name)
	{
		if (!StringHelper.Valid(name))
		{
			return null;
		}
			
		if (name == MASTER_HEAD_NAME)	//大招立绘
		{
			PSBattleRole leftLeader = CsharpSingleton<PSEctypeCommon>.Instance.GetLeftLeader();
			if (null == leftLeader)
			{
				return null;
			}
			
			Job job = null;
			// Ectype 90001 looks up the base job instead of the job itself.
			if(CsharpSingleton<PSEctypeCommon>.Instance.ectypeId == 90001 )//行会副本不显示进化
            {
                job = CsharpSingleton<DataLoad>.Instance.GetBaseJob(leftLeader.fightInfo.jobId);
            }
            else
            {
                job = CsharpSingleton<DataLoad>.Instance.GetJob(leftLeader.fightInfo.jobId);
            }
			if (job == null)
			{
				return null;
			}
			
			string ultraDrawing = job.UltraDrawing;
			if (!StringHelper.Valid(ultraDrawing))
			{
				return null;
			}

			return CsharpSingleton<PSLoadPrefab>.Instance.GetTexture(ultraDrawing);
		}
		
		// Any other valid name is loaded directly as a texture.
		return CsharpSingleton<PSLoadPrefab>.Instance.GetTexture(name);
	}
}
