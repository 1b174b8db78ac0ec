/*
 * Detaching simply destroys the whole GameObject this component sits on.
 */
using UnityEngine;

public class Component_Detachable : MonoBehaviour, IDetachable
{
	public void Detach()
	{
        Destroy(gameObject);
	}
}
