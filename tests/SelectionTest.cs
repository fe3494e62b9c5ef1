/*
 * Checks the bowl and recipe choice scenes by driving them with simulated time, clicks and
 * messages. Each scene's items are direct children of a row object, and `Xs` reads their world x
 * positions as one array. The tests then check how the items slide, when the Next and Back buttons
 * unlock, which analytics event and ad request are recorded, which id is stored on `GameManager`,
 * and which scene is asked for.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectionTest : SceneTest
{
    /// <summary>
    /// Gives the children's world x in child order, so a whole carousel state is compared in one
    /// assertion, e.g. {-10, 0, 10, 10} after one Next.
    /// </summary>
    static float[] Xs(GameObject row)
    {
        return Enumerable.Range(0, row.transform.childCount).Select(i => row.transform.GetChild(i).position.x).ToArray();
    }

    static GameObject Row(string name, int count, GameObject parent = null)
    {
        // Only a top-level row starts active, and nested rows start hidden. The recipe test relies
        // on the scene switching on the nested row that matches the chosen bowl.
        GameObject row = Make(name, parent, 10f, active: parent == null);
        for (int i = 0; i < count; i++)
        {
            // Only the first item starts at x 0 and every later one waits at 10. Items already
            // passed are later expected at -10.
            Button(i.ToString(), row, x: i == 0 ? 0f : 10f);
        }
        return row;
    }

    [Fact]
    public void BowlChoiceSlidesThroughFourBowlsWithTheButtonsLockedWhileTheyMove()
    {
        Host.Load(1);
        GameObject bowls = Row("Bowl", 4);
        GameObject buttons = Make("Buttons");
        GameObject next = Button("Next", buttons, false);
        GameObject back = Button("Back", buttons, false);
        GameObject scene = Make("Scene");
        SelectionScript selection = scene.AddComponent<SelectionScript>();
        selection.Bowl = bowls;
        selection.Buttons = buttons;

        // A tenth of a second is enough for the scene's start-up work: one analytics event and one
        // interstitial request.
        Host.Play(0.1);
        Assert.Equal(new[] { "BowlSelectionScene" }, DMAD.Instance.Events);
        Assert.Equal(new[] { "Interstitial" }, AdsCalling.Instance.Asked);
        scene.SendMessage("ShowBowl");
        Host.Play(1.0);
        Assert.Equal(0f, bowls.transform.position.x);
        // The buttons stay locked for the whole slide-in and unlock only within the next 0.02 s.
        Assert.False(Enabled(next));
        Host.Play(0.02);
        Assert.True(Enabled(next) && Enabled(back));
        Click(next, scene, "onNextClick");
        // A Next click locks both buttons until the move ends.
        Assert.False(Enabled(next) || Enabled(back));
        Host.Play(0.52);
        // 0.52 s covers one slide: bowl 0 leaves to -10, bowl 1 comes to 0 and the rest stay at
        // 10.
        Assert.Equal(new[] { -10f, 0f, 10f, 10f }, Xs(bowls));
        for (int i = 0; i < 3; i++)
        {
            Click(next, scene, "onNextClick");
            Host.Play(0.52);
        }
        // Four Nexts across four bowls make only three moves, so the extra Next at the last bowl
        // leaves it in place.
        Assert.Equal(new[] { -10f, -10f, -10f, 0f }, Xs(bowls));
        for (int i = 0; i < 4; i++)
        {
            Click(back, scene, "onBackClick");
            Host.Play(0.52);
        }
        // In the same way, the fourth Back at bowl 0 changes nothing.
        Assert.Equal(new[] { 0f, 10f, 10f, 10f }, Xs(bowls));

        Click(bowls.transform.GetChild(2).gameObject, scene, "onBowlClick");
        Assert.Equal(2, GameManager.Instance.BowlId);
        // Choosing bowl 2 stores id 2 and asks for scene 2, and `BackButton` then asks for scene
        // 0.
        Assert.Equal(2, Host.SceneAsked);
        scene.SendMessage("BackButton");
        Assert.Equal(0, Host.SceneAsked);
    }

    [Fact]
    public void RecipeChoiceShowsTheChosenBowlsThreeRecipes()
    {
        Host.Load(2);
        // BowlId 1 picks the row named "1", so the row named "0" must stay hidden.
        GameManager.Instance.BowlId = 1;
        GameObject bowls = Make("Bowl");
        Row("0", 3, bowls);
        GameObject recipes = Row("1", 3, bowls);
        GameObject buttons = Make("Buttons");
        GameObject next = Button("Next", buttons, false);
        GameObject scene = Make("Scene");
        SlimeSelectionScript selection = scene.AddComponent<SlimeSelectionScript>();
        selection.Bowl = bowls;
        selection.Buttons = buttons;

        Host.Play(1.0);
        Assert.Equal(new[] { "SlimeSelectionScene" }, DMAD.Instance.Events);
        Assert.Equal(0f, recipes.transform.position.x);
        Assert.True(recipes.activeSelf && !Enabled(next));
        Host.Play(0.02);
        for (int i = 0; i < 3; i++)
        {
            Click(next, scene, "onNextClick");
            Host.Play(0.52);
        }
        // Three Nexts over three recipes make two moves, and the last one is ignored at the final
        // recipe.
        Assert.Equal(new[] { -10f, -10f, 0f }, Xs(recipes));
        // Back is sent straight as a message, without a click, and moves one step back to {-10, 0,
        // 10}.
        scene.SendMessage("onBackClick");
        Host.Play(0.52);
        Assert.Equal(new[] { -10f, 0f, 10f }, Xs(recipes));

        // Recipes reuse the `onBowlClick` handler, which here stores `RecipeId` 1 and asks for
        // scene 3.
        Click(recipes.transform.GetChild(1).gameObject, scene, "onBowlClick");
        Assert.Equal(1, GameManager.Instance.RecipeId);
        Assert.Equal(3, Host.SceneAsked);
    }
}
