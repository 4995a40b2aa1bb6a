/*
 * Main menu buttons push the game screen, the controls screen, or a quit popup whose confirm
 * callback quits.
 */
using UnityEngine;

public class MainMenu : UIScreen
{

    public void OnStartButton()

    {
        ScreenManager.instance.Push<GameScreen>();
    }

    public void OnOptionsButton()

    {
        ScreenManager.instance.Push<ControlsScreen>();
    }

    public void QuitButton()
    {

        ScreenManager.instance.Push<Popup>()
            .Init("Do you want to quit?", OnConfirmClicked, OnCancelClicked);

    }


    void OnConfirmClicked()
    {
        Debug.Log("The game would exit if it would be built");
        // Application.Quit has no effect inside the editor, hence the log message above.
        Application.Quit();
    }


    void OnCancelClicked()
    {
        
    }
}
