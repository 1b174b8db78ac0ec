/*
 * Drives a fired projectile. Init records its definition and owner, Chambered plays the loading
 * sounds, and ShootAt attaches a burst mover aimed at the target. On each unpaused frame after
 * ShootAt, it checks that the target still exists and enforces a 60-second lifetime. On arrival it
 * spawns a hit effect, deals damage, plays a sound and removes itself. For every sound, the bundle
 * variant is used in preference to the single clip.
 */
using UnityEngine;

public class Component_Projectile : MonoBehaviour
{

	//----- CACHED REFERENCES

	DrawnObject						m_owner									;
	ProjectileDefinition			m_projectileDef							;
	DrawnObject						m_target								;
	Component_BurstToTarget			m_burstComponent						;

	//----- LOCAL

	bool							m_targetSet						= false	;
	/// <summary>
	/// Caps flight time at 60 seconds of unpaused updates, so a projectile that never arrives is
	/// still removed.
	/// </summary>
	Timer							m_maxLifetime					= new Timer(60.0f);
	
	//------------------------------------------------------	
	
	public void Init(ProjectileDefinition projectileDef)
	{
		m_projectileDef		= projectileDef				;
		m_owner				= GetComponent<DrawnObject>()	;
	}
	
	public void ShootAt(DrawnObject target)
	{
		m_target			= target							;
		if(!VerifyTarget())
		{
                     // An invalid target destroys the object directly, before any burst mover is
                     // added or m_targetSet lets Update move it.
                     Destroy(gameObject)					;
			return										;
		}
	
		m_burstComponent	= gameObject.AddComponent<Component_BurstToTarget>();
		m_burstComponent.Init(m_target.gameObject, transform.position, -0.2f, 0.2f, 100.0f, m_projectileDef.MoveSpeed);
		m_targetSet = true						;
		m_owner.ForceUpdateZ					= true	;
		if(m_projectileDef.SFX_Bundle_Shoot != null)
			Singleton<AudioManager>.Instance.PlayAt(m_projectileDef.SFX_Bundle_Shoot, BundlePlayTypeID.Random, m_target.gameObject, 1)	;
		else if(m_projectileDef.SFX_Shoot != null)
			Singleton<AudioManager>.Instance.PlayAt(m_projectileDef.SFX_Shoot, m_target.gameObject)			;
	}
	
	public void Chambered()
	{
		if(m_projectileDef.SFX_Bundle_Chamber != null)
			Singleton<AudioManager>.Instance.PlayAt(m_projectileDef.SFX_Bundle_Chamber, BundlePlayTypeID.Random, gameObject, 1)	;
		else if(m_projectileDef.SFX_Chamber != null)
			Singleton<AudioManager>.Instance.PlayAt(m_projectileDef.SFX_Chamber, gameObject)			;
		
		if(m_projectileDef.SFX_Bundle_InChamberLoop != null)
			Singleton<AudioManager>.Instance.LoopAt(m_projectileDef.SFX_Bundle_InChamberLoop, gameObject, true)	;
		else if(m_projectileDef.SFX_InChamberLoop != null)
			Singleton<AudioManager>.Instance.LoopAt(m_projectileDef.SFX_InChamberLoop, gameObject, true)			;
	}
	
	void Update()
	{
		// Pausing the simulation also freezes the lifetime timer, because the timer only ticks
		// inside MoveToTarget.
		if(Game.IsSimulationPaused())
			return										;
		
		if(m_targetSet)
			MoveToTarget()								;
	}
	
	void MoveToTarget()
	{
		if(!VerifyTarget())
		{
            Kill()			;
			return			;
		}

		m_maxLifetime.Update(Time.deltaTime)	;
		// Expiry is checked before arrival, so a timeout on the arrival frame removes the
		// projectile without dealing damage.
		if(m_maxLifetime.Done)
			Kill()								;
		else if(m_burstComponent.ReachedTarget())
			HitTarget()							;
	}
	
	void HitTarget()
	{
		Globals.CreateFromPrefabAt(m_projectileDef.HitParticleEffectPrefabName, m_target.DrawnObjectPosition);
		ObjectAnim.PlayObjectHitByProjectile(m_target)	;
		m_target.DoDamage(m_projectileDef.DamagePerHit)	;
		if(m_projectileDef.SFX_Bundle_HitTarget != null)
			Singleton<AudioManager>.Instance.PlayAt(m_projectileDef.SFX_Bundle_HitTarget, BundlePlayTypeID.Random, m_target.gameObject, 1)		;
		else if(m_projectileDef.SFX_HitTarget != null)
			Singleton<AudioManager>.Instance.PlayAt(m_projectileDef.SFX_HitTarget, m_target.gameObject)				;
		Kill()								;
	}
	
	bool VerifyTarget()
	{
		if(m_target == null || m_target.gameObject == null)
			return false	;
		return true;
	}
	
	void Kill()
	{
		// Every removal path in this class reports ReachedTarget as the death reason, including
		// timeouts and lost targets.
		GetComponent<DrawnObject>().DestroyDrawnObject(DeathReasonID.ReachedTarget)		;
	}
}
