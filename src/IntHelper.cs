/// <summary>
/// Parses an int, giving 0 instead of throwing on null, malformed or overflowing text.
/// </summary>
public static class IntHelper
{
    public static int Parse(string text)
    {
        int value;
        int.TryParse(text, out value);
        return value;
    }
}
