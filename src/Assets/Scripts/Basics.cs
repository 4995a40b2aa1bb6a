using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

    void Start()
    {
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        // Move cubeA to -2,2,0 relative to its current position (because of SetRelative)
        // Loop it back and forth forever, each way taking 1 second
        cubeA.DOMove(new Vector3(-2, 2, 0), 1, false)
                .SetRelative()
                .SetLoops(-1, LoopType.Yoyo);

        // Move cubeB to -2,2,0 relative to its current position (because of SetRelative)
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1)
            .SetRelative();
    }
}
