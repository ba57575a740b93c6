/*
 * Plays a given clip once through the AudioSource on this object, which Awake looks up.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    AudioSource AudioSource;

    void Awake()
    {
        AudioSource = GetComponent<AudioSource>();
    }

    public void Play(AudioClip clip)
    {
        AudioSource.PlayOneShot(clip);
    }
}
