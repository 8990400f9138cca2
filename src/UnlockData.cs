// A skill that a hero's new level unlocks, queued for the unlock tips.
public class UnlockData
{
    public int JobID;
    public int SkillID;

    public UnlockData(int jobId, int skillId)
    {
        JobID = jobId;
        SkillID = skillId;
    }
}
