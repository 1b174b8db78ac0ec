using UnityEngine;

/// <summary>
/// Moves its object to the target at moveSpeed a second, after a short first kick whose size is
/// burst times a random amount between min and max on each axis; the kick fades at burst a second.
/// It stands still while the simulation is paused.
/// </summary>
public class Component_BurstToTarget : MonoBehaviour
{
	GameObject		m_target				;
	Vector3			m_kick					;
	float			m_burst					;
	float			m_moveSpeed				;
	bool			m_reachedTarget			;
	
	public void Init(GameObject target, Vector3 start, float min, float max, float burst, float moveSpeed)
	{
		m_target			= target		;
		m_burst				= burst			;
		m_moveSpeed			= moveSpeed		;
		m_kick				= new Vector3(Random.Range(min, max), Random.Range(min, max), 0f) * burst;
		transform.position	= start			;
	}
	
	public bool ReachedTarget()
	{
		return m_reachedTarget				;
	}
	
	void Update()
	{
		if (m_target == null || m_reachedTarget || Game.IsSimulationPaused())
			return							;
		transform.position = transform.position + m_kick * Time.deltaTime;
		m_kick = Vector3.MoveTowards(m_kick, Vector3.zero, m_burst * Time.deltaTime);
		transform.position = Vector3.MoveTowards(transform.position, m_target.transform.position, m_moveSpeed * Time.deltaTime);
		m_reachedTarget = transform.position == m_target.transform.position;
	}
}
