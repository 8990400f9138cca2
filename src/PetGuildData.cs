/*
 * A pet on guild exploration; IsGuildPetOnCD adds HuntCd to ArrayTime.
 */
using System;

public class PetGuildData
{
    public int Index;
    public DateTime RewardTime;
    public DateTime ArrayTime;
    public PetGuildData() { }
    public PetGuildData(int index, DateTime rewardTime, DateTime arrayTime)
    {
        Index = index;
        RewardTime = rewardTime;
        ArrayTime = arrayTime;
    }


}
