/*
 * Creates a new game instance each time this screen is enabled and destroys it on disable.
 */
using UnityEngine;

public class GameScreen : UIScreen
{
    public GameObject gamePrefab;
    GameObject currentGame;

    void OnEnable()
    {

        currentGame = Instantiate(gamePrefab);

    }

    void OnDisable()
    {
        Destroy(currentGame);
    }


}
