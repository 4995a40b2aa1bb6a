using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        Sequence s = DOTween.Sequence();

        s.Append(target.DOMoveY(2, 1, false)); //0(first position)
        //goes at the same time as the above Append
        s.Join(target.DORotate(new Vector3(0, 135, 0), //0   join goes at the same time as append 0
            1, RotateMode.Fast));

        s.Append(target.DOScaleY(0.2f, 1f));// after  the current task is finished (which takes 1 seconds)

        s.Insert(0, target.DOMoveX(4, s.Duration(true)).SetRelative()); // move the target on the x axis by 4 relative to its current position
                                                                        // for the full duration of the sequence(currently 2 seconds)
                                                                        // starts at the 0-th second

        s.SetLoops(4, LoopType.Yoyo);
    }


}
