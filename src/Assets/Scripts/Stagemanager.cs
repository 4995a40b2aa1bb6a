/*
 * Runs a match. Start registers the static instance, spawns ReadyFight for 3.5 seconds and plays
 * the sounds after 3 seconds. Die raises playerDied, sets timeScale back to 1 after 0.1 seconds
 * and reloads scene 0 after 3 seconds. The P key and PauseScreen's resume button both call
 * PauseGame, which pushes or pops the pause screen.
 */
using UnityEngine;
using System;

public class Stagemanager : MonoBehaviour
{
    public static Stagemanager instance;

    public static Action playerDied;


    public GameObject ReadyFight;
    protected Collider2D BoxOfDeath;

    public bool gameEnded;
    bool gamePaused;
    /// <summary>
    /// Never assigned, so it stays 0 and pausing freezes time completely.
    /// </summary>
    private float timeStopFactor;

    float threeSecondsStart = 3f;
    float destroyTheReadyfight = 3.5f;

    public AudioClip BG;
    public AudioClip laserShot;
    protected AudioSource source;
    
    float slowDownTime = 0.1f;
    float normalSpeedFactor = 1;


    void Start()
    {
     
        instance = this;
        Invoke("Fight", threeSecondsStart);
        source = GetComponent<AudioSource>();
        // The field now holds the spawned copy, not the prefab, so PauseScreen can destroy that
        // copy.
        ReadyFight = Instantiate(ReadyFight);
        Destroy(ReadyFight, destroyTheReadyfight);


    }

    void Update()
    {
       

        if (Input.GetKeyDown(KeyCode.P))
        {

            PauseGame();
        }


    }

    void Fight()
    {
        source.PlayOneShot(laserShot);
        source.PlayOneShot(BG);
       
    }
    
    public void Die()
    {
        playerDied();
        Invoke("Restart", threeSecondsStart);
		Invoke("TimeBack", slowDownTime);
    }

	void TimeBack(){
	Time.timeScale = normalSpeedFactor;
	}
    void Restart()
    {
        
        Application.LoadLevel(0);
    }

    public void PauseGame()
    {
        // One method handles both directions, so every call flips the state.
        gamePaused = !gamePaused;

        if (gamePaused)
        {
            source.Pause();
            ScreenManager.instance.Push<PauseScreen>();
            Time.timeScale = timeStopFactor;

        }
        else
        {
            ScreenManager.instance.Pop();
            source.UnPause();
           Time.timeScale = normalSpeedFactor;

        }
    }
}
