/*
 * Evaluates short arithmetic strings whose operands are numbers or attribute names. Evaluate
 * splits the text around + - * / and folds the tokens in two left-to-right passes, multiply and
 * divide first, then add and subtract. Operand turns each token into a number, and
 * ParseFloatExpression applies the result to a starting value using the operator written before
 * '='.
 */
using System.Collections.Generic;

/// <summary>
/// 战斗公式解析：与HeroAttribute相同的写法，"&lt;运算符=表达式&gt;"，表达式只含+-*/、数字与属性名
/// </summary>
public static class FormulaHelper
{
    // 技能CD（毫秒），表达式中的count为已使用次数
    public static float ParseSkillCD(string formula, HeroAttribute attr, int count)
    {
        if (!StringHelper.Valid(formula))
        {
            return 0f;
        }
        // count is replaced as text before evaluation, so with count 2, "1000-count*100" becomes
        // 1000-2*100 = 800.
        return Evaluate(formula.Replace("count", count.ToString()), attr, null);
    }

    // 以value为初值执行"<运算符=表达式>"，属性名取自身属性（无自身属性时取目标属性）
    public static float ParseFloatExpression(string formula, float value, HeroAttribute attrSelf, HeroAttribute attrTarget)
    {
        string[] parts = formula.TrimStart('<').TrimEnd('>').Split('=');
        if (parts.Length != 2)
        {
            // Text without exactly one '=' leaves the value unchanged.
            return value;
        }
        float parseValue = Evaluate(parts[1], attrSelf, attrTarget);
        switch (parts[0])
        {
            case "+": return value + parseValue;
            case "-": return value - parseValue;
            case "*": return value * parseValue;
            case "/": return value / parseValue;
            default: return parseValue;
        }
    }

    // 先乘除后加减
    private static float Evaluate(string formula, HeroAttribute attrA, HeroAttribute attrB)
    {
        foreach (string op in new string[] { "+", "-", "*", "/" })
        {
            formula = formula.Replace(op, "^" + op + "^");
        }
        List<string> tokens = new List<string>(formula.Split('^'));
        foreach (string ops in new string[] { "*/", "+-" })
        {
            // i advances only past tokens that do not match; after a fold it stays put, so "8/2/2"
            // folds to 4 and then to 2.
            for (int i = 1; i < tokens.Count - 1; )
            {
                if (tokens[i].Length == 1 && ops.Contains(tokens[i]))
                {
                    float left = Operand(tokens[i - 1], attrA, attrB);
                    float right = Operand(tokens[i + 1], attrA, attrB);
                    float result = tokens[i] == "*" ? left * right : tokens[i] == "/" ? left / right : tokens[i] == "+" ? left + right : left - right;
                    // The partial result replaces the left operand as text and the operator and
                    // right operand are removed, so "2*3+1" becomes "6","+","1" and then "7".
                    tokens[i - 1] = result.ToString("R");
                    tokens.RemoveRange(i, 2);
                }
                else
                {
                    i++;
                }
            }
        }
        return Operand(tokens[0], attrA, attrB);
    }

    private static float Operand(string str, HeroAttribute attrA, HeroAttribute attrB)
    {
        str = str.Trim();
        foreach (AttrType attrType in HeroAttribute.GetAttrTypes())
        {
            if (str.Equals(HeroAttribute.GetString(attrType)))
            {
                HeroAttribute attr = attrA ?? attrB;
                // Names must match an attribute's string exactly and are read from the first
                // non-null attribute; with both null a name reads as 0, and other text goes to
                // FloatHelper.Parse.
                return null == attr ? 0f : (float)attr[(int)attrType].clampActualValue;
            }
        }
        return FloatHelper.Parse(str);
    }
}
