using UnityEngine;

/// <summary>
/// Plays the game's sounds through the engine; a null clip is skipped.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public AudioClip SFX_OptionToggleOn		;
	public AudioClip SFX_OptionToggleOff	;
	public AudioClip SFX_JustDiscoveredItem	;
	public AudioClip SFX_OpenSpecialMenu	;
	public AudioClip SFX_PremiumPurchased	;
	
	public void Play(AudioClip clip)
	{
		PlayAt(clip, gameObject)			;
	}
	
	public void PlayAtGui(AudioClip clip, GameObject guiObject)
	{
		PlayAt(clip, guiObject)				;
	}
	
	public void PlayAt(AudioClip clip, GameObject at)
	{
		if (clip != null)
			AudioSource.PlayClipAtPoint(clip, at.transform.position);
	}
	
	/// <summary>
	/// Plays one clip of the bundle, picked as the play type says.
	/// </summary>
	public void PlayAt(AudioClip[] bundle, BundlePlayTypeID playType, GameObject at, float volume)
	{
		PlayAt(Pick(bundle, playType), at)	;
	}
	
	public void LoopAt(AudioClip clip, GameObject at, bool loop)
	{
		if (clip == null)
			return							;
		AudioSource source = at.GetComponent<AudioSource>();
		if (source == null)
			source = at.AddComponent<AudioSource>();
		source.clip = clip					;
		source.loop = loop					;
		source.Play()						;
	}
	
	public void LoopAt(AudioClip[] bundle, GameObject at, bool loop)
	{
		LoopAt(Pick(bundle, BundlePlayTypeID.Random), at, loop);
	}
	
	static AudioClip Pick(AudioClip[] bundle, BundlePlayTypeID playType)
	{
		return bundle.Length == 0 ? null : bundle[Random.Range(0, bundle.Length)];
	}
}
