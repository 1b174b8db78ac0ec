/*
 * Only holds two optional label references for other code to fill in.
 */
using UnityEngine;

public class Component_ProgressMeterRider : MonoBehaviour {

    public UILabel OptionalLabel_1;
    public UILabel OptionalLabel_2;
    
}
