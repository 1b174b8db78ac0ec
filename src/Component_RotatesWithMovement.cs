/*
 * Turns a drawn object to face left or right by spinning it about Y. It faces its FlipTarget if it
 * has one, and otherwise the direction it moved horizontally since the last frame. Each LateUpdate
 * clears a destroyed target, picks a flip direction when enabled, advances any flip in progress
 * and stores the position for the next comparison. Flips run at 900 degrees per second between 0
 * (left) and 180 (right) and snap to the end angle, keeping the X and Z angles captured at Start.
 */
using UnityEngine						;

public class Component_RotatesWithMovement : MonoBehaviour
{
	private const	float			k_degreesPerSecond		= 900f;
	
	//----- LOCAL
	
	[HideInInspector]		public FacingDirectionID		m_facing						;
									DrawnObject				m_drawnObject					;
	[HideInInspector]		public DrawnObject				FlipTarget						;
									Vector3					m_previousPosition				;
									Quaternion				m_unflippedRotation				;
	
	/// <summary>
	/// Turning this off stops only new flips; a flip already under way still finishes.
	/// </summary>
	[HideInInspector]		public  bool					Enabled					= true	;
    
    //------------------------------------------------
    
    private bool InTheMiddleOfAFlip
    {
        get
        {
			return	m_facing == FacingDirectionID.FlippingLeft || 
					m_facing == FacingDirectionID.FlippingRight	;
        }
    }
    
	void Start()
	{
		m_drawnObject = GetComponent<DrawnObject>()					;
		m_previousPosition		= m_drawnObject.Root.transform.position;
		m_unflippedRotation		= m_drawnObject.transform.localRotation;
	}
	
	void FlipIfNeeded()
	{
		if(!m_drawnObject.ShouldCheckForSpriteFlip())
		return													;

		// only change position to face the direction we are moving
		if(FlipTarget != null)
		{
			FlipIfNeeded_BasedOnTarget()							;
            return													;
		}
		 else
			FlipIfNeeded_BasedOnMovement()						;
	}
	
	void FlipIfNeeded_BasedOnMovement()
	{
		Vector3 lastFrameMovement = m_drawnObject.Root.transform.position - m_previousPosition	;
		// No horizontal movement leaves the facing unchanged, including a flip in progress.
		if(lastFrameMovement.x > 0.0f) // only change facing when moving horizontally
		{
            if (m_facing == FacingDirectionID.Right) // already facing right
                return
                    ;
            // Reversing direction mid-flip only changes the state; ContinueFlip carries on from
            // the current angle.
            m_facing = FacingDirectionID.FlippingRight;
		}
		else if(lastFrameMovement.x < 0.0f)
		{
			if (m_facing == FacingDirectionID.Left) // already facing left
                return
                    ;
            m_facing = FacingDirectionID.FlippingLeft;
        }
	}
	
	void FlipIfNeeded_BasedOnTarget()
	{
		Vector2 v = FlipTarget.Position2D - m_drawnObject.Position2D			;
		if(v.x > 0.0f)
		{
			if (m_facing == FacingDirectionID.Right) // already facing right
                return
                    ;
            m_facing = FacingDirectionID.FlippingRight;
		}
		else if(v.x < 0.0f)
		{
			if (m_facing == FacingDirectionID.Left) // already facing left
                return
                    ;
            m_facing = FacingDirectionID.FlippingLeft;
        }
	}
	
	void ContinueFlip()
	{
		float yRotation		= m_drawnObject.transform.localEulerAngles.y					;
		float increment		= k_degreesPerSecond * Time.deltaTime							;
		bool done			= false															;
			
		// Flipping Right
		if( m_facing == FacingDirectionID.FlippingRight )
		{
			increment = k_degreesPerSecond * Time.deltaTime;
			// Example: at 170 degrees with a 1/60 s frame, the 15-degree step would reach 185, so
			// the angle snaps to exactly 180 and the state becomes Right.
			if(yRotation + increment >= 180f)
			{
				m_drawnObject.transform.localEulerAngles = new Vector3(m_unflippedRotation.eulerAngles.x, 180f, m_unflippedRotation.eulerAngles.z);
	            m_facing = FacingDirectionID.Right											;
				done = true																	;
			}
		}
		// Flipping Left
		else if(m_facing == FacingDirectionID.FlippingLeft)
		{
			increment *= -1																	;
			// Example: turning left from 10 degrees by 15 would give -5, so the angle snaps to 0
			// and the state becomes Left.
			if(yRotation + increment <= 0f)
			{
				m_drawnObject.transform.localEulerAngles = new Vector3(m_unflippedRotation.eulerAngles.x, 0f, m_unflippedRotation.eulerAngles.z);
	            m_facing = FacingDirectionID.Left											;
				done = true																	;
			}
		}
		else
		{
			GuiManager.ErrorMessage("We are in Component_RotatesWithMovement::ContinueFlip() and the current flipping direction isn't Right or Left!. One of those is expected.");
			return																			;
		}
				
		if(!done)
			RotateAboutY(increment)	;
	}
	void RotateAboutY(float degrees)
	{
		m_drawnObject.transform.Rotate(0f, degrees, 0f);
	}
	void LateUpdate()
	{
		VerifyFlipTarget()						;
		if(Enabled)
			FlipIfNeeded()						;
		if(InTheMiddleOfAFlip)
			ContinueFlip()						;
		// Stored after any flip, so the next frame measures exactly one frame of movement.
		m_previousPosition	= m_drawnObject.Root.transform.position;
	}
	
	void VerifyFlipTarget()
	{
		if(FlipTarget != null && FlipTarget.gameObject == null)
			FlipTarget = null			;
	}
}
