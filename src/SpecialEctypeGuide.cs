/*
 * Guide row for a list of ectype ids, with a once-only flag and the helper's job, level, session,
 * talk and delays.
 */
using System.Collections.Generic;

public class SpecialEctypeGuide
{
    public int id;
    public List<int> listEctypeId = new List<int>();
    public bool onlyOnce;
    public int HelperJobId;
    public int HelperLevel;
    public int HelperSessionId;
    public float HelperDelay;
    public int HelperTalkId;
    public float HelperTalkDelay;
}
