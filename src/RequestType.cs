/// <summary>
/// Request kinds; RequestType_Player, with value zero, is the only one defined.
/// </summary>
public enum RequestType
{
    RequestType_Player = 0,
}
