// Stands in for NGUITools: sounds play nothing here; the volume is full.
using UnityEngine;

public static class NGUITools
{
    public static float soundVolume { get { return 1f; } }

    public static AudioSource PlaySound(AudioClip clip)
    {
        return PlaySound(clip, 1f);
    }

    // No sound: nothing to play it with, so no source, as NGUI answers when it cannot play.
    public static AudioSource PlaySound(AudioClip clip, float volume)
    {
        return null;
    }
}
