using UnityEngine;
using Xunit;

public class SelectionTest : SceneTest
{
    static GameObject Button(string name, GameObject parent, float x = 0f, bool enabled = false)
    {
        GameObject button = Make(name, parent, x);
        button.AddComponent<tk2dButton>().enabled = enabled;
        return button;
    }

    [Fact]
    public void BowlChoiceSlidesThroughFourBowlsWithTheButtonsLockedWhileTheyMove()
    {
        Host.Load(1);
        GameObject row = Make("Bowl", x: 10f);
        GameObject[] bowls = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            bowls[i] = Button(i.ToString(), row, i == 0 ? 0f : 10f, true);
        }
        GameObject buttons = Make("Buttons");
        GameObject next = Button("Next", buttons);
        GameObject back = Button("Back", buttons);
        GameObject scene = Make("Scene");
        SelectionScript selection = scene.AddComponent<SelectionScript>();
        selection.Bowl = row;
        selection.Buttons = buttons;

        Host.Play(0.1);
        Assert.Equal(new[] { "BowlSelectionScene" }, DMAD.Instance.Events);
        Assert.Equal(new[] { "Interstitial" }, AdsCalling.Instance.Asked);
        scene.SendMessage("ShowBowl");
        Host.Play(1.0);
        Assert.Equal(0f, row.transform.position.x);
        Assert.False(next.GetComponent<tk2dButton>().enabled);
        Host.Play(0.02);
        Assert.True(next.GetComponent<tk2dButton>().enabled && back.GetComponent<tk2dButton>().enabled);

        Click(next, scene, "onNextClick");
        Assert.False(next.GetComponent<tk2dButton>().enabled || back.GetComponent<tk2dButton>().enabled);
        Host.Play(0.5);
        Assert.Equal(new[] { -10f, 0f, 10f, 10f }, System.Array.ConvertAll(bowls, b => b.transform.position.x));
        Assert.False(next.GetComponent<tk2dButton>().enabled);
        Host.Play(0.02);
        for (int i = 0; i < 3; i++)
        {
            Click(next, scene, "onNextClick");
            Host.Play(0.52);
        }
        Assert.Equal(new[] { -10f, -10f, -10f, 0f }, System.Array.ConvertAll(bowls, b => b.transform.position.x));
        Assert.True(next.GetComponent<tk2dButton>().enabled);
        for (int i = 0; i < 4; i++)
        {
            Click(back, scene, "onBackClick");
            Host.Play(0.52);
        }
        Assert.Equal(new[] { 0f, 10f, 10f, 10f }, System.Array.ConvertAll(bowls, b => b.transform.position.x));

        Click(bowls[2], scene, "onBowlClick");
        Assert.Equal(2, GameManager.Instance.BowlId);
        Assert.Equal(2, Host.SceneAsked);
        scene.SendMessage("BackButton");
        Assert.Equal(0, Host.SceneAsked);
    }

    [Fact]
    public void RecipeChoiceShowsTheChosenBowlsThreeRecipes()
    {
        Host.Load(2);
        GameManager.Instance.BowlId = 1;
        GameObject bowls = Make("Bowl");
        Make("0", bowls, 10f, active: false);
        GameObject chosen = Make("1", bowls, 10f, active: false);
        GameObject[] recipes = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            recipes[i] = Button(i.ToString(), chosen, i == 0 ? 0f : 10f, true);
        }
        GameObject buttons = Make("Buttons");
        GameObject next = Button("Next", buttons);
        GameObject scene = Make("Scene");
        SlimeSelectionScript selection = scene.AddComponent<SlimeSelectionScript>();
        selection.Bowl = bowls;
        selection.Buttons = buttons;

        Host.Play(1.0);
        Assert.Equal(new[] { "SlimeSelectionScene" }, DMAD.Instance.Events);
        Assert.True(chosen.activeSelf);
        Assert.Equal(0f, chosen.transform.position.x);
        Assert.False(next.GetComponent<tk2dButton>().enabled);
        Host.Play(0.02);
        for (int i = 0; i < 3; i++)
        {
            Click(next, scene, "onNextClick");
            Assert.False(next.GetComponent<tk2dButton>().enabled);
            Host.Play(0.52);
        }
        Assert.Equal(new[] { -10f, -10f, 0f }, System.Array.ConvertAll(recipes, r => r.transform.position.x));
        scene.SendMessage("onBackClick");
        Host.Play(0.52);
        Assert.Equal(new[] { -10f, 0f, 10f }, System.Array.ConvertAll(recipes, r => r.transform.position.x));

        Click(recipes[1], scene, "onBowlClick");
        Assert.Equal(1, GameManager.Instance.RecipeId);
        Assert.Equal(3, Host.SceneAsked);
    }
}
