/// <summary>
/// Holds only the player's car GID, which RaceManager.Awake sets from the first vehicle.
/// </summary>
public class Racer
{
    public int carGid;
}
