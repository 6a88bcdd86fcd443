/*
 * Static hub that forwards sound and lip-expression requests to the registered SoundManager and
 * LipsChanger. Calls are silently ignored while the matching instance is unset, and SoundManager
 * sets MFX in its Awake.
 */
using UnityEngine;

public class ProjectManager
{
	public static SoundManager MFX;
	public static LipsChanger ChangeLips;
	public static bool isFromGamePlay = false;


	public static void LipsChanges(LipAnim lips, float delay)
	{
		if (ChangeLips != null)
			ChangeLips.ChangeExpression(lips, delay);
	}

	/// <summary>
	/// SoundManager.Play takes delay before loop, so the arguments are passed in swapped order.
	/// </summary>
	public static void PlaySound(SoundName nameOfSound, bool loop = false, float delay = 0f)
	{
		if (MFX != null)
			MFX.Play(nameOfSound, delay, loop);
	}

	public static void StopSound(SoundName nameOfSound)
	{
		if (MFX != null)
			MFX.Stop(nameOfSound);
	}

}
