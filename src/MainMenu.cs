/*
 * Runs the main menu. On start it restores the mute state kept in GameManager and logs the menu
 * event. Escape toggles the exit panel. The sound buttons swap their own visibility and mute both
 * the music and the whole audio listener. LevelSelection shows star particles for half a second,
 * hides the custom panel and loads build scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Nothing reads or changes this flag.
    /// </summary>
    private bool isFading = true;
    public GameObject loadingImage;

    public GameObject MusicButton;
    public GameObject BgSound;
    public GameObject SoundOffButton;

    public GameObject StarParticles;

    public GameObject ExitMenu;

    void Start()
    {
        // The inspector value is replaced by the object named "Music", looked up each time the
        // menu starts.
        BgSound = GameObject.Find("Music").gameObject;
        // isMute lives in GameManager across scenes, so the menu reopens in the sound state the
        // player left.
        if (GameManager.Instance.isMute == true)
        {
            Soundoff();
        }
        else
        {
            SoundOn();
        }
        DMAD.Instance.LogEvent("MainMenu");
        DMAD.Instance.ShowCustomMoreFun();
    }

	

    IEnumerator LevelSelection()
    {
        StarParticles.SetActive(true);
        // The half-second wait lets the star particles show before the scene changes.
        yield return new WaitForSeconds(0.5f);
        DMAD.Instance.HideCustomMoreFun();
        SceneManager.LoadScene(1);
    }

    void Update()
    {
        // On Android the back key arrives as KeyCode.Escape, so it opens and closes the exit panel
        // too.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ExitMenu.activeSelf == true)
            {
                ExitMenu.SetActive(false);
            }
            else
            {
                ExitMenu.SetActive(true);
            }
        }
    }

    public void Soundoff()
    {   
        SoundOffButton.SetActive(true);
        GameManager.Instance.isMute = true;
        BgSound.GetComponent<AudioSource>().mute = true;
        MusicButton.SetActive(false);
        // AudioListener.pause stops all audio in the scene, not just the music; SoundOn resets
        // both the mute and the pause.
        AudioListener.pause = true;
    }

    public void SoundOn()
    {
        GameManager.Instance.isMute = false;
        SoundOffButton.SetActive(false);
        MusicButton.SetActive(true);
        BgSound.GetComponent<AudioSource>().mute = false;
        AudioListener.pause = false;
    }

    public void ExitPanel()
    {
        ExitMenu.SetActive(false);
    }

    public void Exit()
    {
        Application.Quit();
    }
    public void RateUs()
    {
        Debug.Log("RateUs");
        Application.OpenURL(DMAD.Instance.ShowRateUs());
    }
    public void MoreFun()
    {
        Debug.Log("More Fun");
        Application.OpenURL(DMAD.Instance.ShowMoreFun()); 
    }
    public void OpenFB()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio");
    }
}
