/*
 * Writes a numbered list of racers into one label. Before a race each line shows the player and
 * car names. A replay shows the names with total times.
 */
using System;

public class RaceUI : RaceUIBase
{
    public UILabel labelRacers;

    public void ShowRacers(VehicleInfo[] vehicles)
    {
        string text = string.Empty;
        for (int i = 0; i < vehicles.Length; i++)
        {
            text += (i + 1) + " " + vehicles[i].namePlayer + " " + vehicles[i].carName + "\n";
        }
        labelRacers.text = text;
    }

    public void ShowReplay(RaceRegister[] registers)
    {
        string text = string.Empty;
        for (int i = 0; i < registers.Length; i++)
        {
            // An unfinished total of -1 shows as zero. 73.456 seconds becomes 7345 hundredths.
            text += (i + 1) + " " + registers[i].vehicle.namePlayer + " " + FormatSeconds(0, (int)(Math.Max(registers[i].totalTime, 0) * 100)) + "\n";
        }
        labelRacers.text = text;
    }

    public void RestartRace()
    {
        RaceManager.instance.StartRace();
    }
}
