/// <summary>
/// Holds one racer's parsed race result. GetRegisters fills it, and the totals add up the per-lap
/// counts.
/// </summary>
public class RaceRegister
{
    public VehicleInfo vehicle;
    public int standing;
    /// <summary>
    /// finishedStatus is 0 when every lap is done and 1 otherwise. totalTime is -1 when not every
    /// lap is done.
    /// </summary>
    public int finishedStatus;
    public float totalTime;
    public bool isFinishedLaps;
    public RaceRegister.LapInfo[] laps;

    public int TotalN2OFireCount
    {
        get
        {
            int count = 0;
            // A lap whose time GetRegisters zeroed still keeps its N2O and crash counts, so those
            // counts are included here.
            for (int i = 0; i < laps.Length; i++)
            {
                count += laps[i].n2oFireCount;
            }
            return count;
        }
    }

    public int TotalCrashRoadCount
    {
        get
        {
            int count = 0;
            for (int i = 0; i < laps.Length; i++)
            {
                count += laps[i].crashRoadSideCount;
            }
            return count;
        }
    }

    public class LapInfo
    {
        public float time;
        public int n2oFireCount;
        public int crashRoadSideCount;
    }
}
