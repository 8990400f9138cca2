/*
 * One row of the chapter table, filled by DataLoad.ReadChapter and found by ChapterID and Type
 * together.
 */
using System.Collections.Generic;

public class Chapter
{
    public int ChapterID;
    public EctypeType Type;
    public clientmsg.enumCampType Camp;
    public string Describe;
    public int LevelOpen;
    public List<int> ItemList = new List<int>();
    public List<int> LogoList = new List<int>();
    public List<int> StartTime = new List<int>();
}
