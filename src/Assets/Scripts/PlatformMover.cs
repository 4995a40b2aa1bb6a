/*
 * After secondsToStart, makes a platform fall by giving its Rigidbody2D gravity, or slide sideways
 * by direction over nine seconds.
 */
using UnityEngine;
using DG.Tweening;

public class PlatformMover : MonoBehaviour
{
    public bool falls;
    public bool moves;
    public float direction;
    public float gravityScaleFactor;
    public float secondsToStart;
    Transform movePlatform;
    Rigidbody2D rb;
    void Start()
    {
        if (falls)
        {
            Invoke("PlatformFall", secondsToStart);
        }


        if (moves)
        {
            DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
            Invoke("StartMoving", secondsToStart);
        }

    }
    void PlatformFall()
    {
     
        rb = GetComponent<Rigidbody2D>();
        rb.gravityScale = gravityScaleFactor;

    }

    void StartMoving()
    {
        movePlatform = GetComponent<Transform>();
        // SetRelative makes direction an offset, e.g. direction 3 moves a platform at x=1 to x=4.
        movePlatform.DOMove(new Vector3(direction, 0, 0), 9, false).SetRelative();
    }
}
