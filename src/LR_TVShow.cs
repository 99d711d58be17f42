/*
 * While the TV is on, Update plays the show sprites in a loop, changing frame once every 5
 * rendered frames. Turning it on resets the loop, shows the sprite, starts the TV sound and sets
 * channel 2 to 0.36 volume.
 */
using UnityEngine;

public class LR_TVShow : SCGameBase
{
	public Sprite[] show;

	int count;

	int begin;

	int length;

	bool ontv;

	void Start()
	{
		length = show.Length;
	}

	public void SetTVOn()
	{
		ontv = true ;
		begin = 0;
		count = 0;
		sprender.enabled = true;
		LR_Sound.Sound37();
		SCSound.SetChannelVolume(2,0.36f);
	}

	public void SetTVOff()
	{
		ontv = false;
		sprender.enabled = false;
		LR_Sound.Sound37Stop();
	}

	void Update()
	{
		if(ontv)
		{
			OnTV();
		}
	}

	void OnTV()
	{
		// Counted in frames rather than time: frames 5, 10 and 15 show sprites 0, 1 and 2, and the
		// index wraps to 0 at the end.
		if(++count >= 5)
		{
			count = 0;

			sprender.sprite = show[begin];

			begin++;

			if(begin >= length)
			{
				begin = 0;
			}
		}
	}
}
