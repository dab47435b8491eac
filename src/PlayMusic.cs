/*
 * Plays looping background music from clips on this object's AudioSource, following the saved
 * music setting from DataManager.GetBGMusic. clips[0] is the normal track and must exist.
 * PlayBossMusic and PlaySucessMusic swap in clips[1] and clips[2], but only when music is enabled,
 * and the track keeps looping because loop is set once in Start.
 */
using UnityEngine;

public class PlayMusic : MonoBehaviour 
{
    public AudioClip[] clips;
    public float volume = 1.0f;
	void Start () {
        audio.clip = clips[0];
        audio.loop = true;
        audio.volume = volume;
        if (DataManager.GetBGMusic())
        { MusicPlay(); }
        else
        { MusicStop(); }
	}

    public void MusicStop()
    {
        audio.Stop();
    }
    public void PlayBossMusic()
    {
        if (DataManager.GetBGMusic() && clips[1] != null)
        {
            audio.clip = clips[1];
            audio.Play();
        }
        
    }
    public void PlaySucessMusic()
    {
        if (DataManager.GetBGMusic() && clips[2] != null)
        {
            audio.clip = clips[2];
            audio.Play();
        }

    }
    public void MusicPlay()
    {
        audio.Play();
    }
	void Update () {
	
	}
}
