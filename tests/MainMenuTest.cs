/*
 * Starts the menu with mute kept in GameManager and checks the music mute, listener pause and
 * which sound button shows. It then checks sound-on, the Escape toggle of the exit menu, the link
 * buttons, exit, and level selection.
 */
using UnityEngine;
using Xunit;

public class MainMenuTest : SceneTest
{
    [Fact]
    public void AppliesTheKeptMuteChoiceAndAnswersItsButtons()
    {
        AudioSource music = Make("Music").AddComponent<AudioSource>();
        GameObject menuObject = Make("MainMenu");
        MainMenu menu = menuObject.AddComponent<MainMenu>();
        menu.MusicButton = Make("MusicButton", menuObject);
        menu.SoundOffButton = Hidden("SoundOffButton", menuObject);
        menu.StarParticles = Hidden("StarParticles", menuObject);
        menu.ExitMenu = Hidden("ExitMenu", menuObject);
        // Set before the first Play so the menu's start-up reads it.
        GameManager.Instance.isMute = true;

        Host.Play(0.1);
        Assert.True(music.mute && AudioListener.pause && menu.SoundOffButton.activeSelf && !menu.MusicButton.activeSelf);
        Assert.Equal(new[] { "MainMenu" }, DMAD.Instance.Events);
        Assert.True(DMAD.Instance.MoreFunShown);

        menuObject.SendMessage("SoundOn");
        Assert.False(music.mute || AudioListener.pause || menu.SoundOffButton.activeSelf || GameManager.Instance.isMute);
        Assert.True(menu.MusicButton.activeSelf);

        // Each key press is followed by a frame so it can be read; the first press opens the exit
        // menu and the second closes it.
        Host.PressKey(KeyCode.Escape);
        Host.Play(0.1);
        Assert.True(menu.ExitMenu.activeSelf);
        Host.PressKey(KeyCode.Escape);
        Host.Play(0.1);
        Assert.False(menu.ExitMenu.activeSelf);

        menuObject.SendMessage("RateUs");
        menuObject.SendMessage("MoreFun");
        menuObject.SendMessage("OpenFB");
        Assert.Equal(new[] { DMAD.Instance.ShowRateUs(), DMAD.Instance.ShowMoreFun(), "https://www.facebook.com/examplestudio" }, Host.OpenedUrls);
        menuObject.SendMessage("Exit");
        Assert.True(Host.HasQuit);

        // Stars show at once, but more-fun is hidden and scene 1 asked for only between 0.49 and
        // 0.51 s.
        menuObject.SendMessage("LevelSelection");
        Assert.True(menu.StarParticles.activeSelf);
        Host.Play(0.49);
        Assert.True(DMAD.Instance.MoreFunShown);
        Assert.Null(Host.SceneAsked);
        Host.Play(0.02);
        Assert.False(DMAD.Instance.MoreFunShown);
        Assert.Equal(1, Host.SceneAsked);
    }
}
