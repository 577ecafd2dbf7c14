using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static float soundVolume { get { throw new System.NotImplementedException(); } }
    public static AudioSource PlaySound(AudioClip clip) { throw new System.NotImplementedException(); }
    public static AudioSource PlaySound(AudioClip clip, float volume) { throw new System.NotImplementedException(); }
}
