using System;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
[Serializable]
public class MusicManager : MonoBehaviour
{
	// Set an array of audio clips for the specific level
	public AudioClip[] musicClips;

	public virtual void Start()
	{
		// Only warns; with an empty array the next line still reads index 0.
		if (musicClips.Length < 4)
		{
			Debug.LogWarning("Need 4 Music Tracks in the Inspector");
		}
		audio.loop = true;
		audio.clip = musicClips[0];
		audio.Play();
	}

	/// <summary>
	/// trackNumber must index musicClips; the new clip loops because Start set loop.
	/// </summary>
	public virtual void PlayMusicTrack(int trackNumber)
	{
		audio.Stop();
		// Swap tracks
		audio.clip = musicClips[trackNumber];
		audio.Play();
	}
}
