public class LevelConfig
{
    public int circles;

    // seconds a racer has to finish; 0 = no limit
    public float timeLimit;

    // the player first, then the rivals
    public VehicleInfo[] vehicles;
}
