using UnityEngine;
using UnityEngine.UI;

public class CountDownTimer : MonoBehaviour
{

    public Text timer;

    string timeConverted;

    public float timeRemaining =62.0f;

    public Text colorText;
    string pausedTime;
    bool playerDied;

    void OnEnable()
    {
        Stagemanager.playerDied += PlayerIsDead;
    }

    void OnDisable()
    {
        Stagemanager.playerDied -= PlayerIsDead;
    }

    // Update is called once per frame
    void Update()
    {

        if(!playerDied)
        { 
            timeRemaining -= Time.deltaTime;

            timeConverted = string.Format("{0:F2}", timeRemaining);

            timer.text = timeConverted;

        }

        // make sure that the time is always 00.00 at the end of the match
        if (timeRemaining <= 0 )
        {
           timeRemaining =0;
            timeConverted = "00.00";
            timer.text = timeConverted;
        }
       //the timer starts above 60, so it shows 60.00 until it drops below that
         if(timeRemaining >= 60)
        {
            timeConverted = "60.00";
            timer.text = timeConverted;
        }

        if(timeRemaining <= 36)
        { 
            colorText = gameObject.GetComponent<Text>();
            colorText.color = Color.yellow;
        }

        if (timeRemaining <= 10)
        {
            colorText = gameObject.GetComponent<Text>();
            colorText.color = Color.red;
        }


    }
    void PlayerIsDead()
    {
        playerDied = true;

        pausedTime = timeConverted;
        timer.text = pausedTime;

    }
}
