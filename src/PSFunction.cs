/*
 * Static helpers used by other modules: averaging points while dropping outliers, a component-wise
 * minimum, evaluating <...> formulas in skill text at a given level, date and number text built
 * from DataLoad client tips, merging repeated attribute lines, and filling zero gaps in a float
 * array. GetFormulaDesc hands each bracketed part to ParseFormula, which uses IsFloat to choose
 * how operands are parsed. GetChineseDate relies on GetChineseNum, GetChineseNumWithUnit and
 * GetSingleChineseNum. No state is kept between calls.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf.Meta;
using System.Text;
using System;
/// <summary>
/// 存放一些便于外部模块使用的方法
/// </summary>
public static class PSFunction
{

    /// <summary>
    /// 后宰门技能，计算Battler产生冲击波的中心坐标
    /// </summary>
    /// <param name="poss">参与计算的坐标</param>
    public static Vector3 GetCenterPos(params Vector3[] poss)
    {
        Vector3 center = Vector3.zero;
        int max = poss.Length;
        // Up to three points are simply averaged; with zero points the division is 0/0 and every
        // component becomes NaN.
        if (max <= 3)
        {
            //均值算法
            for (int i = 0; i < max; i++)
            {
                center += poss[i];
            }
            center /= (float)max;
        }
        else
        {
            //排除极端值算法
            //找到最大与最小值对应的下标
            //然后将除此以外的点进行均值处理
            //寻找最大与最小的需要计算每个点到其他点的欧式距离
            //比如1,5,2,4,3
            //1:10,5:12,2:10,4:8,3:8
            int minIndex = -1;
            int maxIndex = -1;
            float min = Mathf.Infinity;
            float max1 = Mathf.NegativeInfinity;
            // Each point is scored by the sum of squared distances to all others; the lowest score
            // marks the most central point and the highest the farthest outlier, and both are
            // dropped. E.g. x = 0, 1, 2, 10 score 105, 83, 69, 245, so x = 2 and x = 10 go and the
            // center is x = 0.5.
            for (int i = 0; i < max; i++)
            {
                float sum = 0f;
                for (int j = 0; j < max; j++)
                {
                    if (i == j) //自己与自己不用算欧式距离
                        continue;
                    sum += (poss[j] - poss[i]).sqrMagnitude;
                }
                // Strict comparisons keep the first index on ties.
                if (sum < min)
                {
                    min = sum;
                    minIndex = i;
                }
                if (sum > max1)
                {
                    max1 = sum;
                    maxIndex = i;
                }
            }
            //有最大最小下标后，要去除这两个点的位置信息
            for (int i = 0; i < max; i++)
            {
                // Both indexes coincide only when every score ties, as with all points equal; then
                // only index 0 is skipped and the sum is divided by max - 1.
                if (i == minIndex || i == maxIndex)
                    continue;
                center += poss[i];
            }
            //最后如果最大和最小下标相同，要除以max-1,如果最大下标与最小下标不同，就要除以max-2
            if (minIndex == maxIndex)
                center /= (max - 1);
            else
                center /= (max - 2);
        }
        return center;
    }

    // the smallest x, y and z over the points
    public static Vector3 GetMinPos(params Vector3[] poss)
    {
        // Starts from the first point, so an empty array throws; the result can mix components
        // taken from different points.
        Vector3 min = poss[0];
        for (int i = 1; i < poss.Length; i++)
        {
            min.x = Mathf.Min(min.x, poss[i].x);
            min.y = Mathf.Min(min.y, poss[i].y);
            min.z = Mathf.Min(min.z, poss[i].z);
        }
        return min;
    }

    /// <summary>
    /// 获取技能解释文本内容
    /// </summary>
    /// <returns>The skill desc.</returns>
    /// <param name="formulaDesc">Formula desc.</param>
    /// <param name="level">技能等级</param>
    public static string GetFormulaDesc(string formulaDesc, int level)
    {
        string strSkillDesc = formulaDesc;
        string finalHTML = string.Empty;
        string txtDesc = String.Empty;
        if (StringHelper.Valid(strSkillDesc))
        {
            // Turns the two-character text \n into a real newline, then surrounds each angle
            // bracket with ^ so the split leaves "<" and ">" as tokens of their own.
            txtDesc = strSkillDesc.Replace("\\n", "\n");
            txtDesc = txtDesc.Replace("<", "^<^");
            txtDesc = txtDesc.Replace(">", "^>^");
            string[] strSplitTxtDesc = txtDesc.Split('^');
            // A token with "<" before it and ">" after it is a formula and is replaced by its
            // value. E.g. "Deals <lv*10> damage" at level 3 splits into "Deals ", "<", "lv*10",
            // ">", " damage" and becomes "Deals 30 damage".
            for (int index = 1; index < strSplitTxtDesc.Length - 1; index++)
            {
                if (strSplitTxtDesc[index - 1].Equals("<") && strSplitTxtDesc[index + 1].Equals(">"))
                {
                    strSplitTxtDesc[index] = ParseFormula(strSplitTxtDesc[index], level);
                }
            }
            // Reassembles the text without the bracket tokens.
            for (int index = 0; index < strSplitTxtDesc.Length; index++)
            {
                if (!strSplitTxtDesc[index].Equals("<") && !strSplitTxtDesc[index].Equals(">"))
                {
                    finalHTML += strSplitTxtDesc[index];
                }
            }
        }
        // Empty when StringHelper.Valid rejects the input.
        return finalHTML;
    }

    /// <summary>
    /// 解析技能公式，将lv替换为实际的等级。
    /// </summary>
    /// <returns>The formula.</returns>
    /// <param name="strFormula">公式</param>
    /// <param name="level">等级</param>
    public static string ParseFormula(string strFormula, int level)
    {
        // lv is replaced before tokenizing, so the level becomes an ordinary operand; the
        // operators are then fenced with ^ and split off as separate tokens.
        strFormula = strFormula.Replace("lv", level.ToString());
        strFormula = strFormula.Replace("+", "^+^");
        strFormula = strFormula.Replace("-", "^-^");
        strFormula = strFormula.Replace("*", "^*^");
        strFormula = strFormula.Replace("/", "^/^");
        string[] splitFormula = strFormula.Split('^');
        List<string> splitInfo = new List<string>();
        for (int i = 0; i < splitFormula.Length; i++)
        {
            splitInfo.Add(splitFormula[i]);
        }

        //先乘除
        while (true)
        {
            // Each pass folds the leftmost * or / into its left operand, removes the operator and
            // the right operand, and rescans from the start, so operators of equal precedence
            // evaluate left to right; the loop ends when a pass finds none. Every operator needs
            // an operand on both sides.
            bool done = true;
            for (int i = 0; i < splitInfo.Count; i++)
            {
                if (splitInfo[i].Equals("*"))
                {
                    //乘法
                    string left = splitInfo[i - 1];
                    string right = splitInfo[i + 1];
                    string result = string.Empty;
                    // An operand containing '.' goes through FloatHelper.Parse and one without
                    // through IntHelper.Parse; the result is written back as text with ToString.
                    if (IsFloat(left))
                    {
                        if (IsFloat(right))
                            result = (FloatHelper.Parse(splitInfo[i - 1]) * FloatHelper.Parse(splitInfo[i + 1])).ToString();
                        else
                            result = (FloatHelper.Parse(splitInfo[i - 1]) * IntHelper.Parse(splitInfo[i + 1])).ToString();
                    }
                    else
                    {
                        if (IsFloat(right))
                            result = (IntHelper.Parse(splitInfo[i - 1]) * FloatHelper.Parse(splitInfo[i + 1])).ToString();
                        else
                            result = (IntHelper.Parse(splitInfo[i - 1]) * IntHelper.Parse(splitInfo[i + 1])).ToString();
                    }
                    splitInfo[i - 1] = result;
                    splitInfo.RemoveAt(i + 1);
                    splitInfo.RemoveAt(i);
                    done = false;
                    break;
                }
                else if (splitInfo[i].Equals("/"))
                {
                    string left = splitInfo[i - 1];
                    string right = splitInfo[i + 1];
                    string result = string.Empty;
                    //除法
                    if (IsFloat(left))
                    {
                        if (IsFloat(right))
                            result = (FloatHelper.Parse(splitInfo[i - 1]) / FloatHelper.Parse(splitInfo[i + 1])).ToString();
                        else
                            result = (FloatHelper.Parse(splitInfo[i - 1]) / IntHelper.Parse(splitInfo[i + 1])).ToString();
                    }
                    else
                    {
                        if (IsFloat(right))
                            result = (IntHelper.Parse(splitInfo[i - 1]) / FloatHelper.Parse(splitInfo[i + 1])).ToString();
                        else
                            result = (IntHelper.Parse(splitInfo[i - 1]) / IntHelper.Parse(splitInfo[i + 1])).ToString();
                    }
                    splitInfo[i - 1] = result;
                    splitInfo.RemoveAt(i + 1);
                    splitInfo.RemoveAt(i);
                    done = false;
                    break;
                }
            }
            if (done)
                break;
        }
        while (true)
        {
            // Addition and subtraction run only after every * and / is gone, which gives normal
            // precedence: "2+lv*3" at level 4 becomes 2, +, 4, *, 3, then 2, +, 12, then 14.
            bool done = true;
            for (int i = 0; i < splitInfo.Count; i++)
            {
                if (splitInfo[i].Equals("+"))
                {
                    string left = splitInfo[i - 1];
                    string right = splitInfo[i + 1];
                    string result = string.Empty;
                    //加法
                    if (IsFloat(left))
                    {
                        if (IsFloat(right))
                            result = (FloatHelper.Parse(splitInfo[i - 1]) + FloatHelper.Parse(splitInfo[i + 1])).ToString();
                        else
                            result = (FloatHelper.Parse(splitInfo[i - 1]) + IntHelper.Parse(splitInfo[i + 1])).ToString();
                    }
                    else
                    {
                        if (IsFloat(right))
                            result = (IntHelper.Parse(splitInfo[i - 1]) + FloatHelper.Parse(splitInfo[i + 1])).ToString();
                        else
                            result = (IntHelper.Parse(splitInfo[i - 1]) + IntHelper.Parse(splitInfo[i + 1])).ToString();
                    }

                    splitInfo[i - 1] = result;
                    splitInfo.RemoveAt(i + 1);
                    splitInfo.RemoveAt(i);
                    done = false;
                    break;
                }
                else if (splitInfo[i].Equals("-"))
                {
                    string left = splitInfo[i - 1];
                    string right = splitInfo[i + 1];
                    string result = string.Empty;
                    //减法

                    if (IsFloat(left))
                    {
                        if (IsFloat(right))
                            result = (FloatHelper.Parse(splitInfo[i - 1]) - FloatHelper.Parse(splitInfo[i + 1])).ToString();
                        else
                            result = (FloatHelper.Parse(splitInfo[i - 1]) - IntHelper.Parse(splitInfo[i + 1])).ToString();
                    }
                    else
                    {
                        if (IsFloat(right))
                            result = (IntHelper.Parse(splitInfo[i - 1]) - FloatHelper.Parse(splitInfo[i + 1])).ToString();
                        else
                            result = (IntHelper.Parse(splitInfo[i - 1]) - IntHelper.Parse(splitInfo[i + 1])).ToString();
                    }
                    splitInfo[i - 1] = result;
                    splitInfo.RemoveAt(i + 1);
                    splitInfo.RemoveAt(i);
                    done = false;
                    break;
                }
            }
            if (done)
                break;
        }
        // A well-formed formula leaves one token; text without operators comes back unchanged
        // apart from the lv substitution.
        return splitInfo[0];
    }

    /// <summary>
    /// 判断字符串是否为浮点数（含小数点）
    /// </summary>
    /// <returns><c>true</c>, if float was ised, <c>false</c> otherwise.</returns>
    /// <param name="str">String.</param>
    private static bool IsFloat(string str)
    {
        // Only a '.' counts, so any other numeric form is routed to IntHelper.Parse.
        char[] chs = str.ToCharArray();
        for (int i = 0; i < chs.Length; i++)
        {
            if (chs[i].Equals('.'))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取日期的文本形式.0/0/2015
    /// </summary>
    /// <returns>The normal date.</returns>
    public static string GetNormalDate(int year, int month, int day)
    {
        // Month, day and year in that order, unpadded and separated by '/'.
        string result = string.Empty;
        result += month.ToString() + "/";
        result += day.ToString() + "/";
        result += year.ToString();
        return result;
    }

    /// <summary>
    /// 获取日期的文本形式.0年0月0日0时0分
    /// </summary>
    /// <returns>The normal date.</returns>
    public static string GetNormalDate(int year, int month, int day, int hour, int minute)
    {
        string result = string.Empty;
        // Year, month and day are left out when 0 or less, but hour and minute only when negative,
        // so 0 hours still prints; each number is followed by its unit text from the client tips.
        if (year > 0)
        {
            result += year.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction1");
        }
        if (month > 0)
        {
            result += month.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction2");
        }
        if (day > 0)
        {
            result += day.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction3");
        }
        if (hour >= 0)
        {
            result += hour.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction4");
        }
        if (minute >= 0)
        {
            result += minute.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction5");
        }
        return result;
    }

    /// <summary>
    /// 获取日期的文本形式.
    /// </summary>
    /// <returns>The normal date.</returns>
    public static string GetChineseDate(int year, int month, int day, int hour, int minute)
    {
        string result = string.Empty;
        // Same inclusion rules as GetNormalDate; the year is spelled digit by digit while the
        // other fields use the tens form.
        if (year > 0)
        {
            result += GetChineseNum(year) + CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction1");
        }
        if (month > 0)
        {
            result += GetChineseNumWithUnit(month) + CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction2");
        }
        if (day > 0)
        {
            result += GetChineseNumWithUnit(day) + CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction3");
        }
        if (hour >= 0)
        {
            result += GetChineseNumWithUnit(hour) + CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction4");
        }
        if (minute >= 0)
        {
            result += GetChineseNumWithUnit(minute) + CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction5");
        }
        return result;
    }

    /// <summary>
    /// 获取一个整数的中文形式
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    private static string GetChineseNumWithUnit(int num)
    {
        // Values of 100 or more fall back to 0 and so to the zero text.
        if (num >= 100)
            num = 0;
        string result = string.Empty;
        int shiWei = num % 100 / 10;
        // The tens digit is written only when above 1, but the tens unit whenever it is nonzero:
        // 23 gives digit 2, unit, digit 3; 15 gives unit, digit 5; 20 gives digit 2, unit.
        if (shiWei > 1)
        {
            result += GetSingleChineseNum(shiWei);
        }
        if (shiWei > 0)
        {
            result += CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction6");
        }
        int geWei = num % 10 / 1;
        if (geWei > 0)
        {
            result += GetSingleChineseNum(geWei);
        }
        if (geWei > 0)
        {
            result += string.Empty;
        }
        // Zero yields only the PSFunction7 tip.
        if (num == 0)
        {
            result = CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction7");
        }
        return result;
    }

    /// <summary>
    /// 获取年份中文化
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    private static string GetChineseNum(int num)
    {
        StringBuilder returnValue = new StringBuilder();
        char[] chs = num.ToString().ToCharArray();
        for (int i = 0, length = chs.Length; i < length; i++)
        {
            // Each character of the decimal string is mapped on its own; a minus sign falls to the
            // default tip.
            returnValue.Append(GetSingleChineseNum(chs[i]));
        }
        return returnValue.ToString();
    }

    /// <summary>
    /// 获取年份数字的中文表示
    /// </summary>
    /// <param name="singleNum"></param>
    private static string GetSingleChineseNum(int singleNum)
    {
        // Only the first character of the number is used, so callers pass single digits.
        return GetSingleChineseNum(singleNum.ToString()[0]);
    }

    /// <summary>
    /// 获取年份数字的中文表示
    /// </summary>
    /// <param name="charNum"></param>
    private static string GetSingleChineseNum(char charNum)
    {
        char num = charNum;
        switch (num)
        {
            case '0':
                return CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction8");
            case '1':
                return CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction9");
            case '2':
                return CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction10");
            case '3':
                return CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction11");
            case '4':
                return CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction12");
            case '5':
                return CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction13");
            case '6':
                return CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction14");
            case '7':
                return CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction15");
            case '8':
                return CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction16");
            case '9':
                return CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction17");
            default:
                return CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction18");
        }
    }
    /// <summary>
    /// 将文本类似 1级:+10+10% 合并，最后得到 1级+20+10% 这种格式的
    /// </summary>
    /// <returns>The merge attr desc.</returns>
    /// <param name="strAttrDesc">String attr desc.</param>
    public static string GetMergeAttrDesc(string strAttrDesc)
    {
        // Lines are grouped by the text before '+', and a line is used only if it holds exactly
        // one '+'.
        string[] descSplit = strAttrDesc.Split(new string[] { "\n" }, StringSplitOptions.None);
        Dictionary<string, float> finalPlusSingle = new Dictionary<string, float>();
        Dictionary<string, string> singlePercent = new Dictionary<string, string>();
        for (int i = 0; i < descSplit.Length; i++)
        {
            string[] s = descSplit[i].Split('+');
            if (s.Length == 2)
            {
                string title = s[0];
                // Two specific titles are renamed to others from the client tips so that their
                // values merge under one title.
                if (title.Equals(CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction19")))
                {
                    title = CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction20");
                }
                if (title.Equals(CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction21")))
                {
                    title = CsharpSingleton<DataLoad>.Instance.GetClientTips("PSFunction22");
                }
                // The full-width percent sign is fenced with '?' and split off: "10％" gives "10",
                // "％", "", so content[0] is the number and content[1] the suffix.
                string[] content = s[1].Replace("％", "?％?").Split('?');
                if (content.Length == 0)
                {
                    continue;
                }
                float value = FloatHelper.Parse(content[0]);
                // Values with the same title are summed, while the suffix is kept from the first
                // line with that title. E.g. "A+10％" and "A+5％" merge to "A+15％".
                if (finalPlusSingle.ContainsKey(title))
                {
                    finalPlusSingle[title] += value;
                }
                else
                {
                    finalPlusSingle[title] = value;
                    string s2 = string.Empty;
                    if (content.Length > 1)
                    {
                        s2 = content[1];
                    }
                    singlePercent[title] = s2;
                }
            }
        }
        string finalDesc = string.Empty;
        foreach (var item in finalPlusSingle)
        {
            finalDesc += item.Key + "+" + item.Value.ToString() + singlePercent[item.Key] + '\n';
        }
        // The trailing newline after the last entry is dropped.
        return finalDesc.TrimEnd('\n');
    }

    /// <summary>
    /// Filling the data.
    /// </summary>
    /// <param name="datas">Datas.</param>
    public static void FillingData(ref float[] datas, float defalutOffset)
    {
        int length = datas.Length;
        for (int i = 0; i < length; i++)
        {
            // Zeros are filled left to right in place, so a value filled here counts as known data
            // for later zeros.
            if (datas[i] == 0f)
            {
                int hasDateIDBefore = -1;
                //找到i之前就近的一个宽度数据,如果找到直接跳出
                for (int j = i - 1; j >= 0; j--)
                {
                    if (datas[j] != 0f)
                    {
                        hasDateIDBefore = j;
                        break;
                    }
                }

                //找到i之后就近的一个宽度数据,如果找到直接跳出
                int hasDateIDAfter = -1;
                for (int j = i + 1; j < length; j++)
                {
                    if (datas[j] != 0f)
                    {
                        hasDateIDAfter = j;
                        break;
                    }
                }

                //如果找到了前后两个数据，使用等比例缩小的方式填充i的数据
                if (hasDateIDBefore != -1 && hasDateIDAfter != -1)
                {

                    // Linear interpolation between the nearest known neighbours: [2, 0, 0, 8]
                    // fills index 1 with (2*2 + 1*8) / 3 = 4, then index 2 from 4 and 8 as (1*4 +
                    // 1*8) / 2 = 6.
                    datas[i] = (((hasDateIDAfter - i) * datas[hasDateIDBefore]) + ((i - hasDateIDBefore) * datas[hasDateIDAfter])) / (hasDateIDAfter - hasDateIDBefore);
                }
                //如果只找到了i后的数据，将i的数据取到比i后小
                else if (hasDateIDBefore == -1 && hasDateIDAfter != -1)
                {
                    // With data only after i, the value steps back by defalutOffset per index from
                    // the next known value.
                    datas[i] = datas[hasDateIDAfter] - (hasDateIDAfter - i) * defalutOffset;
                }
                else if (hasDateIDBefore != -1 && hasDateIDAfter == -1)
                {
                    // With data only before i, the value climbs by defalutOffset per index past
                    // the last known value.
                    datas[i] = datas[hasDateIDBefore] + (i - hasDateIDBefore) * defalutOffset;
                }
                else
                {
                    // With no known data at all the value is i * defalutOffset; index 0 stays 0,
                    // so an all-zero array with offset 1 becomes 0, 1, 2, ... as each filled value
                    // feeds the next.
                    datas[i] = i * defalutOffset;
                }
            }
        }
    }
}
