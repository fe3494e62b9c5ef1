/*
 * Builds the main menu scene from objects made here, then drives it from standard input. After
 * each accepted line it plays one second of game time through Host and prints a status line read
 * from the AudioSource, the menu's child objects, the DMAD stub and what Host recorded.
 */
using System;
using UnityEngine;

/// <summary>
/// Starts the game on the stand-ins: plays the host's part for the first scene, the main menu.
/// Each line of input is one press, sent as the menu's buttons send it, or Escape for the key.
/// </summary>
public static class Program
{
    /// <summary>
    /// Only these words reach the menu, and SendMessage calls the method of that name on the menu
    /// object's behaviours.
    /// </summary>
    static readonly string[] Messages = { "Soundoff", "SoundOn", "LevelSelection", "ExitPanel", "Exit", "RateUs", "MoreFun", "OpenFB" };

    public static void Main()
    {
        GameObject music = new GameObject("Music");
        AudioSource sound = music.AddComponent<AudioSource>();
        music.AddComponent<DontDestoryObject>();
        GameObject menuObject = new GameObject("MainMenu");
        MainMenu menu = menuObject.AddComponent<MainMenu>();
        menu.MusicButton = Child(menuObject, "MusicButton", true);
        menu.SoundOffButton = Child(menuObject, "SoundOffButton", true);
        menu.StarParticles = Child(menuObject, "StarParticles", false);
        menu.ExitMenu = Child(menuObject, "ExitMenu", false);
        menu.loadingImage = Child(menuObject, "LoadingImage", false);

        // With Host.Step at 1/60, one second plays 60 frames, and Start runs on the first of them.
        Host.Play(1);
        Print(menu, sound);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string word = line.Trim();
            if (word == "Escape")
            {
                Host.PressKey(KeyCode.Escape);
            }
            else if (Array.IndexOf(Messages, word) >= 0)
            {
                menuObject.SendMessage(word);
            }
            else
            {
                Console.WriteLine("unknown press: " + word);
                // An unknown word plays no frames and prints no status.
                continue;
            }
            Host.Play(1);
            Print(menu, sound);
        }
    }

    static GameObject Child(GameObject parent, string name, bool active)
    {
        GameObject child = new GameObject(name);
        // Moves the child from the scene's roots, where its constructor put it, to under the menu
        // object, so the menu's active state also governs it.
        child.transform.SetParent(parent.transform, false);
        child.SetActive(active);
        return child;
    }

    static void Print(MainMenu menu, AudioSource sound)
    {
        Console.WriteLine("music " + (sound.mute ? "muted" : "playing")
            + " | " + (menu.SoundOffButton.activeSelf ? "sound-off" : "music") + " button shown"
            + " | exit panel " + (menu.ExitMenu.activeSelf ? "open" : "closed")
            + " | more-fun panel " + (DMAD.Instance.MoreFunShown ? "shown" : "hidden")
            + " | scene asked: " + (Host.SceneAsked ?? "none")
            + " | last address: " + (Host.OpenedUrls.Count > 0 ? Host.OpenedUrls[Host.OpenedUrls.Count - 1] : "none")
            + " | quit: " + (Host.HasQuit ? "yes" : "no"));
    }
}
