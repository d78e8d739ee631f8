using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    public AudioClip[] Clips;

    /// <summary>
    /// Plays the clip of that name on this object's AudioSource.
    /// </summary>
    public void PlaySound(string clipName)
    {
        AudioSource source = GetComponent<AudioSource>();
        foreach (AudioClip clip in Clips)
        {
            if (clip.name == clipName)
            {
                source.clip = clip;
                source.Play();
            }
        }
    }
}
