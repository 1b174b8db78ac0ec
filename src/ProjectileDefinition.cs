using UnityEngine;

/// <summary>
/// Data of one kind of projectile. A sound bundle, where set, is played instead of the single clip.
/// </summary>
public class ProjectileDefinition
{
	public float		MoveSpeed					;
	public float		DamagePerHit				;
	public string		HitParticleEffectPrefabName	;
	
	public AudioClip	SFX_Shoot					;
	public AudioClip	SFX_Chamber					;
	public AudioClip	SFX_InChamberLoop			;
	public AudioClip	SFX_HitTarget				;
	
	public AudioClip[]	SFX_Bundle_Shoot			;
	public AudioClip[]	SFX_Bundle_Chamber			;
	public AudioClip[]	SFX_Bundle_InChamberLoop	;
	public AudioClip[]	SFX_Bundle_HitTarget		;
}
