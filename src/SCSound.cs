/*
 * A lazily made sound player on an object that survives scene loads, with three AudioSource
 * channels numbered 0 to 2. Channels are created along with the singleton, so Play and Stop must
 * go through Single. A channel outside 0 to 2 throws IndexOutOfRangeException.
 */
using UnityEngine;

public class SCSound : MonoBehaviour
{
	const int channelCount = 3;

	AudioSource[] channels;

	static SCSound _single;

	public static SCSound Single
	{
		get
		{
			if(_single == null)
			{
				GameObject soundobj = new GameObject("SCSound");
				DontDestroyOnLoad(soundobj);
				_single = soundobj.AddComponent<SCSound>();
				// Filled only here, so an SCSound added any other way has no channels.
				_single.channels = new AudioSource[channelCount];
				for(int i = 0; i < channelCount; i++)
				{
					_single.channels[i] = soundobj.AddComponent<AudioSource>();
				}
			}
			return _single;
		}
	}

	public static AudioClip getClip(string name)
	{
		return Resources.Load(name) as AudioClip;
	}

	/// <summary>
	/// A missing clip does nothing; a looping play replaces the channel's clip and restarts it,
	/// while a one-shot plays on top of whatever is already there.
	/// </summary>
	public void Play(int channel, string clipname, bool loop = false)
	{
		AudioClip clip = getClip(clipname);
		if(clip == null)
		{
			return;
		}
		AudioSource source = channels[channel];
		if(loop)
		{
			source.clip = clip;
			source.loop = true;
			source.Play();
		}
		else
		{
			source.PlayOneShot(clip);
		}
	}

	public void Stop(int channel)
	{
		channels[channel].Stop();
	}

	public static void SetChannelVolume(int channel, float volume)
	{
		// Goes through Single, so calling it first creates the sound object.
		Single.channels[channel].volume = volume;
	}

	public AudioSource getChannel(int channel)
	{
		return channels[channel];
	}
}
