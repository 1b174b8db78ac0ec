/*
 * Axis-aligned rectangle stored as its four edges, with a derived centre and size and inclusive
 * point tests.
 */
using UnityEngine;

public class UberBounds
{
	public float Left		;
	public float Right		;
	public float Top		;
	public float Bottom		;
	
	
	
	public UberBounds() {}
	/// <summary>
	/// The arguments run left, right, bottom, top, which differs from the order the fields are
	/// declared in.
	/// </summary>
	public UberBounds(float left, float right, float bottom, float top)
	{
		Left		= left						;
		Right		= right						;
		Bottom		= bottom					;
		Top			= top						;
	}
	
	public float X	{ get { return Left		+ Width		/ 2f		; } }
	public float Y	{ get { return Bottom	+ Height	/ 2f		; } }
	
	public float Width				{ get { return Right - Left			; } }
	public float Height				{ get { return Top    - Bottom		; } }
	public float HalfWidth			{ get { return Width				/ 2f		;} }
	public float HalfHeight			{ get { return Height				/ 2f		;} }
	
	/// <summary>
	/// Keeps the current size: a 4 by 2 box centred on (10, 5) becomes left 8, right 12, bottom 4,
	/// top 6.
	/// </summary>
	public void CenterOn(float x, float y)
	{
		float halfW = HalfWidth			;
		float halfH = HalfHeight		;
		Left		= x - halfW			;
		Right		= x + halfW			;
		
		Top			= y + halfH			;
		Bottom		= y - halfH			;
	}
	
	public bool ContainsX(float x)
	{
		return x >= Left && x <= Right	;
	}
	
	public bool ContainsY(float y)
	{
		return y >= Bottom && y <= Top	;
	}
	
	/// <summary>
	/// Only the world position's x and y are tested; z is ignored.
	/// </summary>
	public bool Contains(Transform t)
	{
		return	ContainsX(t.position.x) && 
				ContainsY(t.position.y)			;
	}
	
}
