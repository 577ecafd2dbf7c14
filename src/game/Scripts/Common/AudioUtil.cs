/*
 * Plays sounds only when the GameSettings switches allow. Effects go through NGUITools at its
 * sound volume when SoundSwitch is 1.
 */
using UnityEngine;

public class AudioUtil
{
    public static void PlaySoundEffect(AudioClip clip)
    {
        if (GameSettings.SoundSwitch == 1)
        {
            NGUITools.PlaySound(clip, NGUITools.soundVolume);
        }
    }

    // the music of the object tagged SoundBackground follows the music switch
    public static void PlayBackgroundMusic()
    {
        // Needs an object tagged SoundBackground with an audio source; the method starts or stops
        // it to match MusicSwitch and leaves it alone if it already matches.
        GameObject sound = GameObject.FindGameObjectWithTag("SoundBackground");
        if (GameSettings.MusicSwitch == 1)
        {
            if (!sound.audio.isPlaying)
            {
                sound.audio.Play();
            }
        }
        else if (sound.audio.isPlaying)
        {
            sound.audio.Stop();
        }
    }
}
