/*
 * Lets the Unit in this trigger drop through a platform by holding down and pressing its player's
 * jump button, which disables the collider until a Unit leaves.
 */
using UnityEngine;

public class PlatformTriggerDown : MonoBehaviour
{
    public BoxCollider2D platform;
    private float verticalInput;
    /// <summary>
    /// Only one unit is tracked: a second unit entering replaces the first, and any unit exiting
    /// clears it.
    /// </summary>
    private Unit unitInTriggerArea;

    float negativeInput = -0.8f;
    void Update()
    {
        if (unitInTriggerArea != null)
        {


            string jumpControl;
            if (unitInTriggerArea.isPlayer1)
            { jumpControl = "JumpP1";
                verticalInput = Input.GetAxisRaw("VerticalP1"); }
            else
            {
                jumpControl = "JumpP2";
                verticalInput = Input.GetAxisRaw("VerticalP2");

            }

            // GetButtonDown is true only on the press frame, so down must already be held below
            // -0.8.
            if (verticalInput < negativeInput && Input.GetButtonDown(jumpControl))
            {

                platform.enabled = false;
                
            }
            
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        Unit unit = other.GetComponent<Unit>();
        if (unit != null)
        {
            unitInTriggerArea = unit;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        Unit unit = other.GetComponent<Unit>();
        if(unit != null)
        {
            platform.enabled = true;
            unitInTriggerArea = null;
        }

    }
    
}
