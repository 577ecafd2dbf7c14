using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RaceUI
{
    public void RestartRace() { throw new System.NotImplementedException(); }
}
