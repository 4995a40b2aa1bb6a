/*
 * After a 25-second delay, sets the Animator's StartRotation flag so the gears begin rotating.
 */
using UnityEngine;

public class Gears : MonoBehaviour
{
    Animator rotator;

    float seconds = 25;

    void Start()
    {
        rotator = GetComponent<Animator>();

        Invoke("StartMoving", seconds);

    }

    void StartMoving()
    {
        rotator.SetBool("StartRotation", true);

    }
}
