/*
 * Popup for a single item that shows its icon and builds a multi-line description for a scrolling
 * text list. SetDes gathers the text from item data. PadDes wraps each source line with a hidden
 * copy of the display label, then splits every wrapped line again with the display label itself so
 * that each list entry fits one row. If the description target is a plain label instead of a text
 * list, the whole text is set on it directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageBoxItem : MessageBox
{
    [SerializeField]
    private ItemIcon m_ItemIcon = null;

    /// <summary>
    /// 滚动文字列表
    /// </summary>
    [SerializeField]
    private MonoBehaviour _DesTextList;

    /// <summary>
    /// 计算一下Label最终的格式化内容
    /// </summary>
    private UILabel _labelProcessText = null;

    public void SetItem(CItem item)
    {
        m_ItemIcon.Init(item, false, false, 0, 0);
    }
    public void SetItem(int itemID,int num)
    {
        m_ItemIcon.Init(itemID, num, 0);
    }
    public void SetDes(int itemID)
    {
        string des = string.Empty;
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(itemID);
        // An unknown item id leaves the current description untouched.
        if (itemData == null)
        {
            return;
        }
        string levelNeededDes = string.Empty;
        // Only equipment gets the level requirement line, formatted from a client tip template
        // with the equipment's required level.
        if (itemData.Kind == ItemType.Equip)
        {
            levelNeededDes = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("MessageBoxItem1"), CsharpSingleton<DataLoad>.Instance.GetEquipData(itemData.ItemId).LevelNeed);
        }
        if (!string.IsNullOrEmpty(levelNeededDes))
        {
            des += "\n" + levelNeededDes;
        }
        // Descriptions stored with a literal backslash-n get real line breaks here, and
        // surrounding whitespace is dropped.
        string description = itemData.Description.Replace("\\n", "\n").Trim();


        if (!string.IsNullOrEmpty(description))
        {
            des += "\n" + description;
        }
        string strengDes = ItemHelper.GetItemEquipStrenthDes(new CItem(itemData.ItemId, 0));
        if (!string.IsNullOrEmpty(strengDes))
        {
            // [-] is the NGUI tag that ends the most recent colour tag, appended after the
            // strength text.
            des += "\n" + strengDes + "[-]";
        }
        // Every piece was prefixed with a newline, so the trim drops the leading one; for example,
        // a non-equipment item with description "A" and no strength text ends up as just "A".
        this.PadDes(des.Trim());
    }

    /// <summary>
    /// 填入描述文本.
    /// </summary>
    /// <param name="text">文字</param>
    private void PadDes(string text)
    {
        // With no target assigned, nothing is shown.
        if (null == _DesTextList)
        {
            return;
        }
        // The target may be either a UITextList or a plain UILabel, and this cast decides which
        // path runs.
        UITextList textList = (_DesTextList as UITextList);
        if (textList != null)
        {
            //需要做文字对齐处理
            textList.Clear();

            //得到 UITextList 显示使用的 UILabel 对象
            UILabel labelShow = textList.textLabel;
            if (null == labelShow)
            {
                return;
            }

            //创建一个同比例的 UILabel 名字自定义
            UILabel labelProcess = GetProcessTextUILabel(labelShow);
            if (null == labelProcess)
            {
                return;
            }

            //先按换行符对字符串做初始化截取
            //格式化一下换行符
            text = text.Replace("\\n", "\n");
            // Splitting on explicit breaks first means each source paragraph is wrapped on its
            // own.
            string[] lineStringArray = text.Split('\n');

            //把处理之后的字符暂时存入 List
            List<string> filterLineStingList = new List<string>();

            for (int i = 0; i < lineStringArray.Length; i++)
            {
                // The hidden label keeps the display width and grows in height, so its
                // processedText is this line with NGUI's wrapping newlines inserted; one long
                // paragraph may come back as three rows.
                labelProcess.text = lineStringArray[i];

                //从 UILabel 中取出处理后的文字
                string[] lineStringArray2 = labelProcess.processedText.Split('\n');

                for (int j = 0; j < lineStringArray2.Length; j++)
                {
                    filterLineStingList.Add(lineStringArray2[j]);
                }
            }

            //截取
            for (int i = 0; i < filterLineStingList.Count; i++)
            {
                // Each wrapped row is split again by the display label itself, in case that label
                // still cannot fit the row and cuts it short.
                string[] showSingleStringArray = this.GetSplitStringFromUILabel(labelShow, filterLineStingList[i]);
                for (int j = 0; j < showSingleStringArray.Length; j++)
                {
                    textList.Add(showSingleStringArray[j]);
                }
            }

            // The scroll position is reset after filling, so a previously scrolled list does not
            // keep its old offset.
            textList.scrollValue = 0;
        }
        else
        {
            UILabel textLabel = (_DesTextList as UILabel);

            textLabel.SetTextEx(text.Replace("\\n", "\n"));
        }
    }

    /// <summary>
    /// 获取 ProcessText 用的自定义 UILabel 对象
    /// 用来对显示的文字做预处理
    /// </summary>
    /// <param name="labelShow"></param>
    /// <returns></returns>
    private UILabel GetProcessTextUILabel(UILabel labelShow)
    {
        // The helper label is built once per popup and then reused. Font, size, width, spacing and
        // pivot are copied from the display label only at creation, so later changes to that label
        // are not picked up.
        if (null == _labelProcessText)
        {
            GameObject go = new GameObject("ProcessTextLabel");
            _labelProcessText = go.AddComponent<UILabel>();
            go.layer = labelShow.gameObject.layer;

            go.transform.InitParentAndTransform(labelShow.transform.parent);

            // ResizeHeight lets the label grow instead of cutting text off, so processedText holds
            // the whole line wrapped at the copied width.
            _labelProcessText.overflowMethod = UILabel.Overflow.ResizeHeight;
            _labelProcessText.alignment = labelShow.alignment;

            _labelProcessText.keepCrispWhenShrunk = labelShow.keepCrispWhenShrunk;
            _labelProcessText.width = labelShow.width;
            _labelProcessText.pivot = labelShow.pivot;

            _labelProcessText.trueTypeFont = labelShow.trueTypeFont;
            _labelProcessText.fontSize = labelShow.fontSize;
            _labelProcessText.fontStyle = labelShow.fontStyle;

            _labelProcessText.spacingX = labelShow.spacingX;
            _labelProcessText.spacingY = labelShow.spacingY;

            // The helper is kept inactive so it never shows; it is used only to read
            // processedText.
            go.SetActive(false);
        }

        return _labelProcessText;
    }

    /// <summary>
    /// 获取分割之后的字符组，最后截取得到的字符将会放在数组的最后一个位置
    /// </summary>
    /// <param name="label"></param>
    /// <param name="text"></param>
    /// <returns></returns>
    private string[] GetSplitStringFromUILabel(UILabel label, string text)
    {
        if (null == label)
        {
            return new string[] { text };
        }

        // As a side effect, the display label is left holding the last fragment measured.
        label.text = text;

        //得到一个字符串，这个字符串是一个被自动缩略之后的字符串
        string processString = label.processedText;

        if (string.IsNullOrEmpty(processString))
        {
            return new string[] { text };
        }
        else if (text == processString)
        {
            return new string[] { text };
        }
        else if (processString.Length >= text.Length)
        {
            // A processed text at least as long as the input would leave an empty or negative
            // remainder, so the recursion stops here and the text is kept whole.
            Debug.LogError(processString);
            return new string[] { text };
        }
        else
        {
            // The processed text is taken as a prefix of the input, and the rest is split
            // recursively. For example, a 30-character row where the label fits 12 gives a first
            // piece of 12 and recurses on the remaining 18.
            string otherText = text.Substring(processString.Length);
            string[] otherProcessStrongArray = this.GetSplitStringFromUILabel(label, otherText);

            // The fitted prefix goes first, and the recursive pieces follow in their original
            // order.
            string[] result = new string[1 + otherProcessStrongArray.Length];
            result[0] = processString;
            for (int i = 0; i < otherProcessStrongArray.Length; i++)
            {
                result[i + 1] = otherProcessStrongArray[i];
            }
            return result;
        }
    }
}
