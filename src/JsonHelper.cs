/*
 * Reads and writes objects as JSON through LitJson, and pulls integers out of free text.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

public static class JsonHelper
{
    public static T ToObject<T>(byte[] bytes)
    {
        // Decodes UTF-8, then strips a leading byte-order mark and trailing NUL padding so LitJson
        // sees only the JSON text.
        return LitJson.JsonMapper.ToObject<T>(Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF').TrimEnd('\0'));
    }

    public static T ReadFileToObject<T>(string path)
    {
        // A missing file returns default(T), which is null for classes, instead of throwing.
        return File.Exists(path) ? ToObject<T>(File.ReadAllBytes(path)) : default(T);
    }

    public static void WriteObjectToFile<T>(T obj, string path)
    {
        File.WriteAllText(path, LitJson.JsonMapper.ToJson(obj));
    }

    public static int[] ToIntArray(this string text)
    {
        // Takes every signed run of digits and ignores everything between them, so "[1, -2;3]"
        // gives {1, -2, 3}; null gives an empty array, and a run too large for int throws.
        return Regex.Matches(text ?? string.Empty, @"-?\d+").Select(m => int.Parse(m.Value)).ToArray();
    }

    public static string[] ToStringArray(this string text)
    {
        return LitJson.JsonMapper.ToObject<string[]>(text);
    }
}
