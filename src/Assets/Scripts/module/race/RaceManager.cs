/*
 * Turns a race outcome given by the host into ranked per-racer results and passes them to the
 * result screen. StartNornalLevel sets the static levelConfig and isNormal before the scene loads.
 * Awake reads levelConfig, so it must already be set. A normal race shows the racers and waits for
 * Finish, which the host calls through the static instance. Finish parses the outcome with
 * GetRegisters, saves the raw text to the playback file, and creates the results. In replay mode
 * Start parses that file again, shows the standings, and returns after the winner's time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

// The race itself is the engine's physics; here the host gives its outcome (Finish).
public class RaceManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest RaceManager, so the host's finish command reaches the current
    /// race.
    /// </summary>
    public static RaceManager instance;
    public static bool isNormal = true;
    public static LevelConfig levelConfig;
    public RaceUI raceUI;
    public Racer racer;

    private bool isFinished;

    public static bool IsNormal
    {
        get { return isNormal; }
    }

    void Awake()
    {
        instance = this;
        raceUI = GetComponent<RaceUI>();
        racer = new Racer();
        // The first vehicle is the player's, so its car GID is the one recorded.
        racer.carGid = levelConfig.vehicles[0].carInfo.GID;
    }

    void Start()
    {
        if (isNormal)
        {
            StartRace();
        }
        else
        {
            // a replay: the file of a race shows, then back to the award matches
            RaceRegister[] registers = GetRegisters(File.ReadAllText(Playback.Filepath));
            raceUI.ShowReplay(registers);
            // registers[0] is first in the standings. Unfinished racers have totalTime -1, which
            // is clamped to 0, so the return happens at once when nobody finished.
            Invoke("EndReplay", Math.Max(registers[0].totalTime, 0));
        }
    }

    void EndReplay()
    {
        SceneConstant.ShowCommonScene(3);
    }

    public void StartRace()
    {
        isFinished = false;
        raceUI.ShowRacers(levelConfig.vehicles);
    }

    // outcome: one word a racer (the player first, then the rivals in order), its laps "time/n2o/crash" joined by ','
    public void Finish(string outcome)
    {
        // A second Finish call, or any call during a replay, changes nothing.
        if (isFinished || !isNormal)
        {
            return;
        }
        // read the outcome first: a mistyped one leaves the race running
        RaceRegister[] registers = GetRegisters(outcome);
        isFinished = true;
        // The replay parses this same text again, against whatever levelConfig is current then.
        File.WriteAllText(Playback.Filepath, outcome);
        NewResultController.Create(registers);
    }

    public static RaceRegister[] GetRegisters(string outcome)
    {
        // Word i belongs to vehicle i. A racer with no word gets no laps and is unfinished. Words
        // beyond the vehicle count are ignored.
        string[] words = outcome.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        List<RaceRegister> registers = new List<RaceRegister>();
        for (int i = 0; i < levelConfig.vehicles.Length; i++)
        {
            string[] laps = i < words.Length ? words[i].Split(',') : new string[0];
            RaceRegister register = new RaceRegister();
            register.vehicle = levelConfig.vehicles[i];
            register.laps = new RaceRegister.LapInfo[levelConfig.circles];
            float time = 0;
            int lapCount = 0;
            for (int j = 0; j < levelConfig.circles; j++)
            {
                RaceRegister.LapInfo lap = new RaceRegister.LapInfo();
                if (j < laps.Length)
                {
                    string[] values = laps[j].Split('/');
                    // A malformed time or count throws here, before isFinished is set.
                    lap.time = float.Parse(values[0], CultureInfo.InvariantCulture);
                    lap.n2oFireCount = values.Length > 1 ? int.Parse(values[1]) : 0;
                    lap.crashRoadSideCount = values.Length > 2 ? int.Parse(values[2]) : 0;
                }
                // a lap ended past the time limit is not finished
                if (lap.time > 0 && lapCount == j && (levelConfig.timeLimit <= 0 || time + lap.time <= levelConfig.timeLimit))
                {
                    time += lap.time;
                    lapCount++;
                }
                else
                {
                    lap.time = 0;
                }
                register.laps[j] = lap;
            }
            register.isFinishedLaps = lapCount == levelConfig.circles;
            register.finishedStatus = register.isFinishedLaps ? 0 : 1;
            register.totalTime = register.isFinishedLaps ? time : -1;

            // standing: the finished by total time, then the others by laps done
            int index = registers.Count;
            // This is an insertion from the end. A racer only moves ahead of strictly worse
            // racers, so ties keep the input order, with the player first.
            while (index > 0 && IsAhead(register, lapCount, registers[index - 1]))
            {
                index--;
            }
            registers.Insert(index, register);
        }
        for (int i = 0; i < registers.Count; i++)
        {
            // Standing 0 is first place.
            registers[i].standing = i;
        }
        return registers.ToArray();
    }

    /// <summary>
    /// Only the new racer's lap count is passed in, so the other's count is rebuilt from its
    /// leading nonzero lap times. This works because GetRegisters zeroes every lap after the
    /// counted run.
    /// </summary>
    private static bool IsAhead(RaceRegister register, int lapCount, RaceRegister other)
    {
        if (register.finishedStatus != other.finishedStatus)
        {
            return register.finishedStatus < other.finishedStatus;
        }
        if (register.finishedStatus == 0)
        {
            return register.totalTime < other.totalTime;
        }
        int otherLapCount = 0;
        while (otherLapCount < other.laps.Length && other.laps[otherLapCount].time > 0)
        {
            otherLapCount++;
        }
        return lapCount > otherLapCount;
    }
}
