using UnityEngine;

/// <summary>
/// Plays the effect clips by name, only while the sound setting is on.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioClip[] clips;
    private AudioSource audioSource;

    void Awake()
    {
        instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void PlaySound(string name)
    {
        if (BoyStat.instance.SoundOn != 1)
        {
            return;
        }
        foreach (AudioClip clip in clips)
        {
            if (clip.name == name)
            {
                audioSource.PlayOneShot(clip);
                return;
            }
        }
    }
}
