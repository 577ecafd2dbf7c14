using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioUtil
{
    public static void PlaySoundEffect(AudioClip clip) { throw new System.NotImplementedException(); }
    public static void PlayBackgroundMusic() { throw new System.NotImplementedException(); }
}
