/// <summary>
/// Parses invariant-culture floats; text that fails to parse gives 0 instead of throwing.
/// </summary>
public static class FloatHelper
{
    public static float Parse(string text)
    {
        float value;
        float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
        return value;
    }
}
