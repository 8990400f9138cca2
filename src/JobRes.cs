/// <summary>
/// Record naming a job Type with its display name and two images.
/// </summary>
public class JobRes
{
    public int Type;
    public string ProName;
    public string ProImage1;
    public string ProImage2;
}
