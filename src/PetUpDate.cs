/*
 * Lineup entry holding a pet index, stored in DicOnArray.
 */
using System;

public class PetUpDate
{
    public int Index;

    public PetUpDate(int index)
    {
        Index = index;
    }
}
