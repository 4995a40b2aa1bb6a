/*
 * Pause menu where resume toggles the stage manager's pause off, controls opens the controls
 * screen, and quit swaps this screen for a confirmation popup.
 */
using UnityEngine;

public class PauseScreen : UIScreen
{


    public void OnResumeButton()
    {

        Stagemanager.instance.PauseGame();
    }

    public void OnControlsButton()
    {

        ScreenManager.instance.Push<ControlsScreen>();
    }

    
    public void OnQuitButton()
    {
        ScreenManager.instance.Pop();
        ScreenManager.instance.Push<Popup>()
            .Init("Return to Main Menu?", OnConfirmClicked, OnCancelClicked);

    }

    void OnConfirmClicked()
    {

        // Pausing set timeScale to zero, so it is restored here before leaving the match.
        Time.timeScale = 1;
        if (Stagemanager.instance.ReadyFight != null)
        { Destroy(Stagemanager.instance.ReadyFight);}


        ScreenManager.instance.Pop();
    }

   void OnCancelClicked()
    {
        ScreenManager.instance.Push<PauseScreen>();
    }







}
