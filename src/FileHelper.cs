/// <summary>
/// Wraps Path.Combine; the second overload combines the array first and then puts path in front.
/// </summary>
public static class FileHelper
{
    public static string PathCombine(params string[] paths)
    {
        return System.IO.Path.Combine(paths);
    }

    public static string PathCombine(string path, string[] paths)
    {
        return System.IO.Path.Combine(path, System.IO.Path.Combine(paths));
    }
}
