/*
 * Turns platform1's collider off while a Unit is in this trigger and back on when one leaves.
 */
using UnityEngine;

public class PlatformTrigger : MonoBehaviour
{
    public BoxCollider2D platform1;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Unit>())
        {
            platform1.enabled = false;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<Unit>())
        {
            platform1.enabled = true;
        }
    }
    
    

}
