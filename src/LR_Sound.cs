/*
 * Static shortcuts that play the clip named sound plus a number through SCSound.Single. Most play
 * once on channel 0; Sound24 loops on channel 1, Sound37 loops on channel 2 until Sound37Stop, and
 * Sound59 to Sound62 loop on an AudioSource added to the object passed in. A name with no clip
 * plays nothing.
 */
using UnityEngine;

public class LR_Sound
{
	public static void Sound14()
	{
		// PlayOneShot on channel 0, so quick repeats overlap instead of cutting each other off.
		SCSound.Single.Play(0, "sound14");
	}

	public static void Sound16()
	{
		SCSound.Single.Play(0, "sound16");
	}

	public static void Sound17()
	{
		SCSound.Single.Play(0, "sound17");
	}

	public static void Sound18()
	{
		SCSound.Single.Play(0, "sound18");
	}

	public static void Sound19()
	{
		SCSound.Single.Play(0, "sound19");
	}

	public static void Sound20()
	{
		SCSound.Single.Play(0, "sound20");
	}

	public static void Sound21()
	{
		SCSound.Single.Play(0, "sound21");
	}

	public static void Sound26()
	{
		SCSound.Single.Play(0, "sound26");
	}

	public static void Sound27()
	{
		SCSound.Single.Play(0, "sound27");
	}

	public static void Sound28()
	{
		SCSound.Single.Play(0, "sound28");
	}

	public static void Sound29()
	{
		SCSound.Single.Play(0, "sound29");
	}

	public static void Sound30()
	{
		SCSound.Single.Play(0, "sound30");
	}

	public static void Sound31()
	{
		SCSound.Single.Play(0, "sound31");
	}

	public static void Sound32()
	{
		SCSound.Single.Play(0, "sound32");
	}

	public static void Sound34()
	{
		SCSound.Single.Play(0, "sound34");
	}

	public static void Sound35()
	{
		SCSound.Single.Play(0, "sound35");
	}

	public static void Sound38()
	{
		SCSound.Single.Play(0, "sound38");
	}

	public static void Sound39()
	{
		SCSound.Single.Play(0, "sound39");
	}

	public static void Sound40()
	{
		SCSound.Single.Play(0, "sound40");
	}

	public static void Sound41()
	{
		SCSound.Single.Play(0, "sound41");
	}

	public static void Sound42()
	{
		SCSound.Single.Play(0, "sound42");
	}

	public static void Sound43()
	{
		SCSound.Single.Play(0, "sound43");
	}

	public static void Sound45()
	{
		SCSound.Single.Play(0, "sound45");
	}

	public static void Sound47()
	{
		SCSound.Single.Play(0, "sound47");
	}

	public static void Sound48()
	{
		SCSound.Single.Play(0, "sound48");
	}

	public static void Sound50()
	{
		SCSound.Single.Play(0, "sound50");
	}

	public static void Sound52()
	{
		SCSound.Single.Play(0, "sound52");
	}

	public static void Sound53()
	{
		SCSound.Single.Play(0, "sound53");
	}

	public static void Sound54()
	{
		SCSound.Single.Play(0, "sound54");
	}

	public static void Sound55()
	{
		SCSound.Single.Play(0, "sound55");
	}

	public static void Sound24()
	{
		// Calling it again swaps in the same clip and restarts it from the start.
		SCSound.Single.Play(1, "sound24", true);
	}

	public static void Sound37()
	{
		SCSound.Single.Play(2, "sound37", true);
	}

	public static void Sound37Stop()
	{
		// Stops whatever channel 2 is playing; only Sound37 uses channel 2 here.
		SCSound.Single.Stop(2);
	}

	public static void Sound59(GameObject game)
	{
		PlayMusic(game, "sound59");
	}

	public static void Sound60(GameObject game)
	{
		PlayMusic(game, "sound60");
	}

	public static void Sound61(GameObject game)
	{
		PlayMusic(game, "sound61");
	}

	public static void Sound62(GameObject game)
	{
		PlayMusic(game, "sound62");
	}

	/// <summary>
	/// Every call adds another AudioSource, so two calls on one object play two looping copies; no
	/// method here stops them, and they end only with the component or its object.
	/// </summary>
	public static void PlayMusic(GameObject game, string clipname)
	{
		AudioClip clip = SCSound.getClip(clipname);
		// With no clip, no AudioSource is added.
		if(clip == null)
		{
			return;
		}
		AudioSource source = game.AddComponent<AudioSource>();
		source.clip = clip;
		source.loop = true;
		source.Play();
	}
}
