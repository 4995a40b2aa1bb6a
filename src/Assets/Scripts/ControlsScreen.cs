/*
 * Back button leaves this screen by calling Pop on the shared screen manager.
 */
using UnityEngine;

public class ControlsScreen : UIScreen
{
    public void OnGoBackButton()
    {


        ScreenManager.instance.Pop();
    }
}
