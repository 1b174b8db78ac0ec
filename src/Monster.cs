using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A dragon on the board; the awake ones are in ActiveMonsters.
/// </summary>
public class Monster : MonoBehaviour
{
	public static List<Monster> ActiveMonsters = new List<Monster>()	;
	
	void OnDestroy()
	{
		ActiveMonsters.Remove(this)										;
	}
}
