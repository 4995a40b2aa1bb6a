/*
 * Shows a message with confirm and cancel buttons; each button pops this screen off ScreenManager,
 * then runs the callback passed to Init.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Popup : UIScreen
{
    public Text messageTextField;
    Action confirmCallback;
    Action cancelCallback;

    public void Init(string message, Action onConfirm, Action onCancel)
    {
        messageTextField.text = message;
        confirmCallback = onConfirm;
        cancelCallback = onCancel;
    }

    public void OnConfirmButton()
    {
        ScreenManager.instance.Pop();
        confirmCallback();
    }

    public void OnCancelButton()
    {
        ScreenManager.instance.Pop();
        cancelCallback();
    }
}
