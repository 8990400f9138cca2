public static class FileHelper
{
    public static string PathCombine(params string[] paths)
    {
        return System.IO.Path.Combine(paths);
    }
}
