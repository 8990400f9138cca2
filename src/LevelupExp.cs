public class LevelupExp
{
    public int Level;
    public int MasterExp;
    public int RetinueExp;
    public int ArrayExp;
    public int ActionMax;
}
