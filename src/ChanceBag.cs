/*
 * Weighted random picker: items are stored with float weights and a running total. A draw takes a
 * number between 0 and the total, then walks the list summing weights until the sum reaches it.
 * Every constructor goes through Add, which keeps the total in step with the list.
 */
using UnityEngine;
using System.Collections.Generic;

//---------------------------------------------
// ChanceBag
//---------------------------------------------

public class ChanceBag<T>
{
	private List<ChanceBagPair<T>>				m_items			= new List<ChanceBagPair<T>>()	;
	/// <summary>
	/// Sum of all weights in m_items, kept current by Add and Remove so that RandomPair never has
	/// to add them up again.
	/// </summary>
	private float								m_totalWeight									;
	
	public ChanceBag(T item1, float weight1)
	{
		Add(item1, weight1);
	}
	
	public ChanceBag(T item1, float weight1, T item2, float weight2)
	{
		Add(item1, weight1)	;
		Add(item2, weight2)	;
	}
	
	public ChanceBag(T item1, float weight1, T item2, float weight2, T item3, float weight3)
	{
		Add(item1, weight1)	;
		Add(item2, weight2)	;
		Add(item3, weight3)	;
	}
	
	public ChanceBag(T item1, float weight1, T item2, float weight2, T item3, float weight3, T item4, float weight4)
	{
		Add(item1, weight1)	;
		Add(item2, weight2)	;
		Add(item3, weight3)	;
		Add(item4, weight4)	;
	}
	
	public ChanceBag(T item1, float weight1, T item2, float weight2, T item3, float weight3, T item4, float weight4, T item5, float weight5)
	{
		Add(item1, weight1)	;
		Add(item2, weight2)	;
		Add(item3, weight3)	;
		Add(item4, weight4)	;
		Add(item5, weight5)	;
	}
	
	public ChanceBag(params ChanceBagPair<T>[] pairs)
	{
		foreach(ChanceBagPair<T> p in pairs)
			Add(p.Item, p.Weight)												;
	}
	
	public int Count
	{
		get
		{
			return m_items.Count	;
		}
	}
	
	public bool HasElements
	{
		get
		{
			return m_items.Count > 0	;
		}
	}
	
	public void Add(T item, float weight)
	{
		m_items.Add			(new ChanceBagPair<T>(item, weight))	;
		m_totalWeight	+=	weight									;
	}
	
	public void Remove(ChanceBagPair<T> pair)
	{
		m_items.Remove		(pair)									;
		m_totalWeight	-=	pair.Weight								;
	}
	
	public T Random()
	{
		ChanceBagPair<T> p = RandomPair()	;
		// Null only when no pair was reached, as with an empty bag; the type's default value is
		// returned instead.
		if(p == null)
			return default(T)				;
		else
			return p.Item					;
	}
	
	public ChanceBagPair<T> RandomPair()
	{
		// Example: weights 1 and 3 give a total of 4. A draw of 0.5 returns the first item because
		// 0.5 <= 1, and a draw of 2.7 returns the second because 2.7 <= 4.
		float rand = Globals.Random(0f, m_totalWeight)			;
		float weightSum = 0f									;
		foreach(ChanceBagPair<T> p in m_items)
		{
			weightSum += p.Weight								;
			// Using <= means a draw that lands exactly on a boundary goes to the earlier item.
			if(rand <= weightSum)
				return p										;
		}
		return null												;
	}
}

//---------------------------------------------
// ChanceBagPair
//---------------------------------------------

public class ChanceBagPair<T>
{
	public T						Item								;
	public float					Weight								;
	
	public ChanceBagPair(T item, float weight)
	{
		Item			= item											;
		Weight			= weight										;
	}
}
