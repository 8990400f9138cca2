/// <summary>
/// Sound names for one model: born, death and ultra sounds.
/// </summary>
public class RoleVoice
{
    public string model;
    public string bornSound;
    public string deathSound;
    public string ultraSound;
}
