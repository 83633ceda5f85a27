/*
 * Plays random clips one after another with looping turned off. Every slowRepeatRate seconds a new
 * random clip starts if nothing is playing, so a gap between tracks can last up to that interval.
 */
using UnityEngine;

public class SoundTrack : MonoBehaviour
{
	public AudioClip[] soundtrackClips;
	public AudioSource audioSource;
	public float slowRepeatRate = 5f;

	void Start()
	{
		if(audioSource == null)
		{
			audioSource = GetComponent<AudioSource>();
		}
		audioSource.loop = false;
		InvokeRepeating("CheckIsPlaying", slowRepeatRate, slowRepeatRate);
	}

	void PlayRandomClip()
	{
		int rndIndex = Random.Range(0, soundtrackClips.Length);
		audioSource.clip = soundtrackClips[rndIndex];
		audioSource.Play();
	}

	void CheckIsPlaying()
	{
		if(!audioSource.isPlaying)
		{
			PlayRandomClip();
		}
	}

	void Update()
	{
	
	}
}
