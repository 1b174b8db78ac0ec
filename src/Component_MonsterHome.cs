using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A home where dragons sleep until woken.
/// </summary>
public class Component_MonsterHome : MonoBehaviour
{
	public List<Monster> m_sleepingDragons = new List<Monster>()	;
	
	/// <summary>
	/// Wakes up to count of its sleeping dragons, which become active.
	/// </summary>
	public void ForceWakeUpDragons(int count)
	{
		while (count > 0 && m_sleepingDragons.Count > 0)
		{
			Monster.ActiveMonsters.Add(m_sleepingDragons[0])		;
			m_sleepingDragons.RemoveAt(0)							;
			count--													;
		}
	}
}
