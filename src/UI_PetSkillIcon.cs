/*
 * Shows one pet skill slot and its tooltip. Init stores the skill, level and pet, sets the icon,
 * frame and name, and veils the slot while the pet's Love is below the LoveRatioNeed value. Every
 * enabled icon subscribes to UICamera.onPress and checks which object was pressed. A press on this
 * icon creates a UI_PetSkillTip, and a release here or a press elsewhere destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_PetSkillIcon : MonoBehaviour {

	[SerializeField]
    private UI_PetSkillTip m_skilltip;
    [SerializeField]
    private UISprite _SpriteIcon;
    [SerializeField]
    private UISprite _SpriteBack;
    [SerializeField]
    private UISprite _SpriteIconVeil;
    [SerializeField]
    private UILabel _LabelName;
    [SerializeField]
    private List<UISprite> _listSpriteViels = new List<UISprite>();

    public bool TipSwitch = true;

    /// <summary>
    /// Cached tooltip instance; m_skilltip is only the template it is cloned from.
    /// </summary>
    UI_PetSkillTip M_skilltip = null;

    private int skillId = 0;
    private int level = 0;
	private int petIndex = 0;

//装备品质图片
	private static readonly string[] qualityImage = new string[]
	{"kuanglv",
	 "kuanglan",
	 "kuangzhi"};

    void OnEnable()
    {
        UICamera.onPress += onTooltip;
    }

    void OnDisable()
    {
        UICamera.onPress -= onTooltip;
    }
    
    public
    void Init(int PetskillId, int level, int PetIndex,int quality = 0)
    {
      skillId = PetskillId;
      this.level = level;
      petIndex = PetIndex;
      // InitEmpty clears the slot, but execution continues, so a skill row with id 0, if one
      // exists, is still drawn.
      if(PetskillId == 0)
      {
        InitEmpty();  
      }
      PetSkill skill = CsharpSingleton<DataLoad>.Instance.GetPetSkill(skillId);
      if(skill == null)
      {
        return;
      }
      _SpriteIcon.SetSpriteEx(skill.Icon);
	  _SpriteIcon.SetActiveEx(true);
      _SpriteIconVeil.SetSpriteEx(skill.Icon);
	  SetQuality(quality );
      SetName();

      PetAttr petat = CsharpSingleton<PetData>.Instance.GetPetFromIndex(PetIndex);
      if(petat == null)
      {
        return ;
      }
      SetVeil(petat.Love < CsharpSingleton<DataLoad>.Instance.enumValue("LoveRatioNeed"));
    }

    private
    void SetVeil(bool value)
    {
      for(int i=0;i<_listSpriteViels.Count;++i)
      {
        if(null != _listSpriteViels[i])
        {
          _listSpriteViels[i].SetActiveEx(value);
        }
      }
    }

    private
    void  InitEmpty()
	{
	  skillId = 0;
      level = 0;
      _SpriteIcon.SetActiveEx(false);
      SetQuality(0);
      SetVeil(false);
	}
    public 
	void SetQuality(int quality)
	{
	 // Quality 1 to 3 picks qualityImage[quality - 1]; 0, negative or larger values fall back to
	 // the first frame.
	 if(quality <= qualityImage.Length && quality >0 )
	 {
	  _SpriteBack.SetSpriteEx(qualityImage[quality - 1]);
	 }
	 else
	 {
	  _SpriteBack.SetSpriteEx(qualityImage[0]);
	 }
	}

    public
    void SetName()
    {
      if(null == _LabelName)
      {
        return;
      }
      PetSkill skill = CsharpSingleton<DataLoad>.Instance.GetPetSkill(skillId);
      if(skill == null)
      {
        return;
      }
      _LabelName.SetTextEx(skill.SkillName);
    }

    public 
	void onTooltip(GameObject obj, bool value)
    {
        if (!TipSwitch)
        {
          return;
        }
        if (value)
        {
            if (obj == gameObject)
            {
              // The icon must sit under a Camera, which the tip uses to place itself.
              Camera cam = gameObject.GetComponentInParent<Camera>();
              if(null == cam)
              {
                return;
              }
              PetSkill skill = CsharpSingleton<DataLoad>.Instance.GetPetSkill(skillId);
              if(skill == null)
              {
                 return;
              }
              // Created once and then reused. After Destroy, Unity's null comparison reports the
              // field as null, so the next press clones a fresh tip.
              if(null == M_skilltip)
              {
                M_skilltip = Instantiate(m_skilltip) as UI_PetSkillTip;
              }

              UIWidget wigdet = obj.GetComponent("UIWidget") as UIWidget;
			  M_skilltip.Init(skillId, level, wigdet, cam,petIndex);
			  M_skilltip.transform.localScale  = Vector3.one;
			  M_skilltip.SetActiveEx(true);
            }
            else if(null != M_skilltip)
            {
	          // A press on any other object dismisses an open tip.
	          Destroy(M_skilltip.gameObject);
            }      
        }
        else
        {
          // A release only dismisses the tip when this icon is the one released.
          if(obj == gameObject ) 
	      {
	        if(null != M_skilltip)
            {
	          Destroy(M_skilltip.gameObject);
            }
          }
        }
    }
}
