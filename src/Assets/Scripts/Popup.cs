using UnityEngine;
using UnityEngine.UI;
using System;

public class Popup : UIScreen
{
    public Text messageTextField;
    Action confirmCallback;
    Action cancelCallback;

    public void Init(string message, Action callback, Action callback2)
    {
        messageTextField.text = message;
        confirmCallback = callback;
        cancelCallback = callback2;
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
