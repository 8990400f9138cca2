// seek event Type: the seek event table's Type1Resource, Type2Resource, Type3Resource
public enum enPetSeekType
{
    Type_Box = 1,
    Type_Monster = 2,
    Type_Food = 3,
}
