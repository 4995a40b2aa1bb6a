/*
 * Base class of the menu screens here, holding only a hidePreviousScreen flag.
 */
using UnityEngine;

public class UIScreen : MonoBehaviour
{
    public bool hidePreviousScreen;
}
