/*
 * Fills a skill tooltip and places it beside the pressed widget. Init builds the text, saves the
 * label's world position and calls Reposition. Reposition sizes the tip to the text, picks the
 * corner that faces the screen centre, and converts the position into the scene camera's space.
 */
using UnityEngine;

public class UI_PetSkillTip : MonoBehaviour {

	[SerializeField]
    private UILabel _LabelDes;

    private Vector3 LabelPos;
    public void Init(int skillId, int level, UIWidget wigdet,Camera WigdetCamera ,int PetIndex = 0)
	{
      string Des = string.Empty;
	  PetAttr petat = CsharpSingleton<PetData>.Instance.GetPetFromIndex(PetIndex);
      if(petat != null)
	  {
        if(petat.Love < CsharpSingleton<DataLoad>.Instance.enumValue("LoveRatioNeed"))
		{
		   Des += CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_PetSkillTip1");
		}
      }
	  PetSkill skill = CsharpSingleton<DataLoad>.Instance.GetPetSkill(skillId);
      if(skill == null)
      {
        return;
      }

	  // Line breaks inside the description are replaced with the two characters backslash and n,
	  // while the name is followed by a real line break.
	  Des = Des + skill.SkillName + "\n" + skill.SkillDes.Replace("\n","\\n");
      _LabelDes.SetTextEx(Des);

	  LabelPos = _LabelDes.transform.position;
	  Reposition(wigdet, WigdetCamera);
	}

	private
    void ResetHeight(UIWidget wigdet)
	{
	  if(null == wigdet)
	  {
	   return ;
	  }
	  // Adds two lines of padding to the label height. Example: label 60, font 20, spacing 4 gives
	  // 60 + 48 = 108.
	  wigdet.height = (int)_LabelDes.height + (_LabelDes.fontSize + _LabelDes.spacingY) * 2;
    }


	private
	void Reposition(UIWidget wigdet,Camera WigdetCamera)
	{
	  if(null == wigdet)
	  {
	   return ;
	  }
      UIWidget temp = this.GetComponent("UIWidget") as UIWidget;
	   if(null == temp)
	  {
	   return ;
	  }
	  ResetHeight(temp);
      Vector3 center = wigdet.worldCenter;
      Vector3[] CornerArry = wigdet.worldCorners;// 返回4个角
	  Camera temCamera = SceneCommon.Instance.Camera;
	  if(null == temCamera)
	  {
	    return;
	  }
	  transform.parent = temCamera.transform;
	  if(null == WigdetCamera)
	  {
	    return;
	  }
      Vector3 Pos = WigdetCamera.WorldToScreenPoint(center);
      // NGUI orders worldCorners bottom-left, top-left, top-right, bottom-right. Each branch pins
      // the tip's matching pivot to the opposite corner of the icon, so the tip grows toward the
      // screen centre; for example, an icon in the lower left gets the BottomLeft pivot at its
      // top-right corner. A point exactly on a midline takes the first branch that matches.
      if (Pos.x <= Screen.width / 2 && Pos.y <= Screen.height / 2)//左下角
      {
          temp.pivot =  UIWidget.Pivot.BottomLeft;
		  // Puts the label back at the position saved in Init after the pivot change.
		  _LabelDes.transform.position = LabelPos ;
		  transform.position = CornerArry[2];
      }
      else if (Pos.x <= Screen.width / 2 && Pos.y >= Screen.height / 2)//左上角
      {
          temp.pivot = UIWidget.Pivot.TopLeft;
		  _LabelDes.transform.position = LabelPos ;
		  transform.position = CornerArry[3];
      }
      else if (Pos.x >= Screen.width / 2 && Pos.y <= Screen.height / 2)//右下角
      {
          temp.pivot =  UIWidget.Pivot.BottomRight;
		  _LabelDes.transform.position = LabelPos;
		  transform.position = CornerArry[1];
      }
      else if (Pos.x >= Screen.width / 2 && Pos.y >= Screen.height / 2)//右上角
      {
          temp.pivot =  UIWidget.Pivot.TopRight;
		  _LabelDes.transform.position = LabelPos;
		  transform.position = CornerArry[0];
      }

	  //限定UI范围
	  Vector3 Forpos = Vector3.zero;
	  // Converts the position through viewport coordinates, from the icon's camera into world
	  // space of the scene camera the tip is now parented to.
	  Forpos = WigdetCamera.WorldToViewportPoint(transform.position);
      Forpos = temCamera.ViewportToWorldPoint(Forpos);
      transform.position = Forpos;
	}
}
