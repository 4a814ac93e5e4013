using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour {



	public AudioClip HornSound, breakClip, busStartClip, busSoundClip, crashClip, Thunder;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This source plays only while rain is on and play is not paused; otherwise it is stopped
		// once, so the one-shots sent later are not cut off.
		if (Constants.isRainActive && !Constants.isGamePaused) 
		{
				if (!audio.isPlaying) 
				{
						audio.Play ();
				}
		}
		else if (audio.isPlaying){
				audio.Stop();
		}
	}

	#region Audio Clips For BUs
	void Play_Horn_Sound(){
		audio.PlayOneShot (HornSound);
	}

	void Play_BusIgnition_Sound()
    {
        audio.PlayOneShot(busStartClip);
        // Plays the one-shot ignition first, then the source's own clip after 1 s.
        StartCoroutine(StartBackGroundAudio());
	}

    IEnumerator StartBackGroundAudio()
    {
        yield return new WaitForSeconds(1f);
        audio.Play();
    }
	void Play_BusBreak_Sound(){
		audio.PlayOneShot (breakClip);
	}
	void Play_BusIdleSound_Sound(){
		audio.PlayOneShot (busSoundClip);
	}
	void Play_BusCrashSound_Sound(){
		audio.PlayOneShot (crashClip);
	}

	#endregion
    void Play_Thunder_Sound()
    {
        // Thunder sounds only while rain is active.
        if (Constants.isRainActive)
        {
            audio.PlayOneShot(Thunder);
        }
    }



}
