using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class ScreenManager : MonoBehaviour
{
    public static ScreenManager instance;

    //the screen that appears first on game going from Inspector
    public UIScreen openingScreen;


    private Dictionary<Type, UIScreen> screens;

    // a stack data structure that works with LIFO logic ---> (last in first out)
    Stack<UIScreen> screenStack;


    void Awake()
    {
        // Whichever ScreenManager wakes last becomes the global instance.
        instance = this;

        screens = new Dictionary<Type, UIScreen>();

        screenStack = new Stack<UIScreen>();

        //populate the dictionary with our child screens, keyed by their type
        foreach (UIScreen thisScreen in GetComponentsInChildren<UIScreen>())
        {

            // Add throws on a duplicate key, so only one child screen per UIScreen subclass is
            // allowed.
            screens.Add(thisScreen.GetType(), thisScreen);

            //after every screen has been asigned to its corresponding class namely
            //main menu, game screen, etc they all got deactivated
            thisScreen.gameObject.SetActive(false);

        }

        //display the opening screen first, without this line the game starts with gray areas
        Push(openingScreen.GetType());

    }

    public T Push<T>() where T : UIScreen
    {
    
            return Push(typeof(T)) as T;


    }

    UIScreen Push(Type screenType)
    {

        // Throws if no child screen of exactly this type was registered in Awake.
        UIScreen screen = screens[screenType];

        // Screens without hidePreviousScreen leave the screen beneath them active, as overlays.
        if(screen.hidePreviousScreen && screenStack.Count != 0)
        {
           UIScreen lastScreen = screenStack.Peek();
            lastScreen.gameObject.SetActive(false);

        }
        screen.gameObject.SetActive(true);

        screenStack.Push(screen);

        return screen;
    }
    public void Pop()
    {
        // The bottom screen is never popped, so the Peek below always finds a screen.
        if(screenStack.Count <= 1)
        {
            Debug.LogError("You can't pop the last UIscreen from stack);");
            return;
        }

        UIScreen screen = screenStack.Pop();
        screen.gameObject.SetActive(false);

        UIScreen newScreen = screenStack.Peek();
        newScreen.gameObject.SetActive(true);
    }
}
