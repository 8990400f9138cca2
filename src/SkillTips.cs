/*
 * Builds coloured tooltip text for a skill, an amulet strength or a COC weak buff from loaded
 * data, writes it to a label, and then moves the tooltip beside a target widget. Each Init variant
 * builds a name, an optional level and a description using NGUI colour tags. It then stores the
 * label's world position and calls Reposition. Reposition sizes the root widget to fit the label
 * and picks the corner of the target that faces the screen centre. It then maps that point from
 * the target widget's camera into the scene camera's space.
 */
using UnityEngine;


public class SkillTips : MonoBehaviour
{
    [SerializeField]
    private UILabel _LabelDes;


    /// <summary>
    /// Label world position saved right after the text is set. Reposition writes it back after
    /// changing the root pivot so the label stays where it was when the text was set.
    /// </summary>
    private Vector3 LabelPos;

    public void Init(int skillId, int level, UIWidget wigdet, Camera WigdetCamera)
    {
        var skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
        if (skill != null)
        {
            // The name gets two trailing spaces, and the level branch adds two more before "Lv",
            // so the name and level are separated by four spaces.
            var str = StringHelper.FormatEx("[f3bb35]{0}[-]", skill.name+"  ");

            if(level > 0 )
            {
                str = str + "  "+StringHelper.FormatEx("[0a6cf3]{0}[-]", "Lv" +level.ToString());
            }

            // Table text stores line breaks as a literal backslash followed by n, and this turns
            // each one into a real newline.
            str =str+"\n"+ StringHelper.FormatEx("[e9e8e6]{0}[-]", skill.skillDesc.Replace("\\n", "\n"));
            if(level > 0 )
            {
                 // The learn description is filled in for the given level and shown only when a
                 // level is known (level > 0).
                 str = str+ "\n" + StringHelper.FormatEx("[e12354]{0}[-]", PSFunction.GetFormulaDesc(skill.learnDesc, level)) ;
            }

            _LabelDes.SetTextEx(str);
        }

        // These steps run even when the skill lookup returns null, so the label keeps its previous
        // text but is still repositioned. The amulet variants skip everything in that case.
        LabelPos = _LabelDes.transform.position;
        Reposition(wigdet, WigdetCamera);
    }
    public void AmuletInit(int amuletStrengthIndex, UIWidget wigdet, Camera WigdetCamera)
    {
        var amuletSt = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex(amuletStrengthIndex);
        if (amuletSt != null)
        {

            var str = StringHelper.FormatEx("[f3bb35]{0}[-]", amuletSt.StrengthName + "  ");

            if (amuletSt.StrengthLv > 0)
            {
                str = str + "  " + StringHelper.FormatEx("[0a6cf3]{0}[-]", "Lv" + amuletSt.StrengthLv.ToString());
            }

            str = str + "\n" + StringHelper.FormatEx("[e9e8e6]{0}[-]", amuletSt.Des.Replace("\\n", "\n"));
            _LabelDes.SetTextEx(str);
            LabelPos = _LabelDes.transform.position;
            Reposition(wigdet, WigdetCamera);
        }
    }

    public void InitHandBookRelic(int amuletStrengthIndex, UIWidget wigdet, Camera WigdetCamera)
    {
        // The value is looked up as an item ID through GetAmuletStrengthByItemID, not as an index.
        var amuletSt = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByItemID(amuletStrengthIndex);
        if (amuletSt != null)
        {

            var str = StringHelper.FormatEx("[f3bb35]{0}[-]", amuletSt.StrengthName + "  ");

            if (amuletSt.StrengthLv > 0)
            {
                str = str + "  " + StringHelper.FormatEx("[0a6cf3]{0}[-]", "Lv" + amuletSt.StrengthLv.ToString());
            }

            str = str + "\n" + StringHelper.FormatEx("[e9e8e6]{0}[-]", amuletSt.Des.Replace("\\n", "\n"));
            _LabelDes.SetTextEx(str);
            LabelPos = _LabelDes.transform.position;
            Reposition(wigdet, WigdetCamera);
        }
    }

    public void InitCOC_buff(int skillId, UIWidget wigdet, Camera WigdetCamera)
    {
        var skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
        if (skill != null)
        {
            var buffdata = COCData.Instance.COC_WeakBuff;
            if (buffdata == null)
                return;

            var str = StringHelper.FormatEx("[f3bb35]{0}[-]", skill.name + "  ");

            str = str + "\n" + StringHelper.FormatEx("[e9e8e6]{0}[-]", skill.skillDesc.Replace("\\n", "\n"));

            // The coloured description is itself the format string: {0} receives the decrease buff
            // and {1} the add buff, both as absolute percentages. For example, DecreaseBuff -0.15
            // becomes "15.00%". A null buff record returns before the tooltip is moved.
            str = StringHelper.FormatEx(str, (Mathf.Abs(buffdata.DecreaseBuff) * 100f).ToString("0.00") + "%", (Mathf.Abs(buffdata.AddBuff) * 100f).ToString("0.00") + "%");
            _LabelDes.SetTextEx(str);
        }

        LabelPos = _LabelDes.transform.position;
        Reposition(wigdet, WigdetCamera);
    }

    private void ResetHeight(UIWidget wigdet)
    {
        // Leaves room for two extra text lines. For example, a label height of 60, fontSize 20 and
        // spacingY 4 gives 60 + 24*2 = 108.
        wigdet.height = _LabelDes.height+(_LabelDes.fontSize + _LabelDes.spacingY) *2;
    }

    private void Reposition(UIWidget wigdet, Camera WigdetCamera)
    {

        if (null == wigdet)
        {
            return;
        }

        // The root widget on this object is what gets resized and re-pivoted. Without it, or
        // without a target widget or scene camera, the tooltip is left where it is.
        UIWidget rootWigdet = GetComponent("UIWidget") as UIWidget;
        if (null == rootWigdet)
        {
            return;
        }

        ResetHeight(rootWigdet);

        Vector3 center = wigdet.worldCenter;
        Vector3[] corner = wigdet.worldCorners;

        Camera camera = SceneCommon.Instance.Camera;
        if (null == camera)
        {
            return;
        }

        // Parents the tooltip to the scene camera so that the final world position is expressed in
        // that camera's space.
        transform.parent = camera.transform;

        Vector3 sreenPosition = WigdetCamera.WorldToScreenPoint(center);


        // Screen.width / 2 is integer division. A point exactly on a centre line matches the first
        // branch that accepts it.
        if (sreenPosition.x <= Screen.width / 2 && sreenPosition.y <= Screen.height / 2)
        {
            rootWigdet.pivot = UIWidget.Pivot.BottomLeft;

            _LabelDes.transform.position = LabelPos;

            // NGUI worldCorners run bottom-left, top-left, top-right, bottom-right. In this
            // bottom-left quadrant, the tooltip's bottom-left pivot sits on the target's top-right
            // corner. In every branch the tooltip extends toward the screen centre.
            transform.position = corner[2];

        }
        else if (sreenPosition.x <= Screen.width / 2 && sreenPosition.y >= Screen.height / 2)
        {
            rootWigdet.pivot = UIWidget.Pivot.TopLeft;

            _LabelDes.transform.position = LabelPos;

            transform.position = corner[3];
        }
        else if (sreenPosition.x >= Screen.width / 2 && sreenPosition.y <= Screen.height / 2)
        {
            rootWigdet.pivot = UIWidget.Pivot.BottomRight;

            _LabelDes.transform.position = LabelPos;

            transform.position = corner[1];

        }
        else if (sreenPosition.x >= Screen.width / 2 && sreenPosition.y >= Screen.height / 2)
        {
            rootWigdet.pivot = UIWidget.Pivot.TopRight;

            _LabelDes.transform.position = LabelPos;

            transform.position = corner[0];
        }

        Vector3 pos = Vector3.zero;
        // A point has the same viewport coordinates under both cameras. Converting through the
        // viewport keeps the tooltip at the same place on screen even when WigdetCamera and the
        // scene camera differ.
        pos = WigdetCamera.WorldToViewportPoint(transform.position);
        pos = camera.ViewportToWorldPoint(pos);
        transform.position = pos;
    }


}
