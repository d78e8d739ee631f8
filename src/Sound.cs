/*
 * Silences or restores all audio by setting the listener's global volume to 0 or 1.
 */
using UnityEngine;

public class Sound
{
    public static void SoundMute()
    {
        AudioListener.volume = 0;
    }

    public static void SoundOpen()
    {
        AudioListener.volume = 1;
    }
}
