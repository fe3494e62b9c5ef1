/*
 * Checks the slime-making scene. `Build` assembles the objects the scene and its `DragStamp` and
 * `DragJelly` parts need, keeps the main ones in fields, and `StampButton` reads the stamp buttons
 * from them, so `Build` must run first. The tests move time forward, click, send messages and
 * drag. They then check positions, locks, `GameManager` values, analytics events and ad requests
 * as the stamps slide in, cut portions from the recipe slime and the portions fill six boxes. The
 * last test builds only the scene component and checks what leaving clears.
 */
using UnityEngine;
using Xunit;

public class SlimeMakingTest : SceneTest
{
    /// <summary>
    /// Set by `Build` (the last test sets only `scene`) and read by the tests and `StampButton`.
    /// </summary>
    GameObject scene;
    SlimeMakingScene making;
    GameObject recipe;
    GameObject portionTemplate;

    // The slime-making scene for colour 0, recipe 0: three stamps, the second one locked.
    void Build()
    {
        scene = Make("Scene");
        making = scene.AddComponent<SlimeMakingScene>();
        making.Panel = Make("Panel");
        making.StampButton = Make("StampPanel", making.Panel, 5f);
        Make("SlimePanel", making.Panel, y: 8f);
        making.Slimes = Make("Slimes");
        // The recipe starts hidden, and the first test expects the scene to show it.
        recipe = Make("Recipe0", Make("Colour0", making.Slimes), active: false);
        recipe.AddComponent<BoxCollider>();
        // The collider is what each stamp is dropped on. The sprite's scale, and its Shine
        // child's, are checked shrinking after a cut (to 0.9 and 0.8).
        recipe.AddComponent<tk2dSprite>();
        Make("Shine", recipe);
        GameObject portions = Hidden("Portions");
        portionTemplate = Make("Slime", Make("Colour0", portions));
        portionTemplate.AddComponent<tk2dSprite>();
        // Posx 2 is where a portion returns to when it misses every box, with its y taken from
        // `StampPos`.
        portionTemplate.AddComponent<DragJelly>().Posx = 2f;
        making.Stamps = Make("Stamps");
        making.Pointer = Hidden("Pointer");
        GameObject hand = Make("HandPointer", Make("Hand"), active: false);
        GameObject boxes = Make("Boxes");
        GameObject ticks = Make("GreenTicks");
        for (int i = 0; i < 6; i++)
        {
            // Boxes sit at x -3 through 2 and y -4, so a drop at (-3, -4) lands in Box0 and one at
            // (2, -4) lands in Box5.
            Make("Box" + i, boxes, i - 3f, -4f, false).AddComponent<BoxCollider>().size = new Vector3(1f, 1f, 10f);
            Hidden("Tick" + i, ticks);
        }
        Make("Effect", Make("Particle"));
        GameObject navigation = Make("Navigation");
        Make("Home", navigation);
        Make("Next", navigation);
        // The same hidden object serves as each stamp's animation and its hit particle.
        GameObject hit = Hidden("Hit");
        for (int i = 0; i < 3; i++)
        {
            // Only the second button carries an active Lock, which the video test checks as child
            // 0.
            Make("Lock", Button(i.ToString(), making.StampButton), active: i == 1);
            // Stamps start hidden at x 10 and are expected to slide to their Posx of 3 when
            // chosen.
            DragStamp stamp = Make("Stamp" + i, making.Stamps, 10f, active: false).AddComponent<DragStamp>();
            stamp.Id = i;
            stamp.Posx = 3f;
            stamp.CollisionObject = recipe;
            stamp.AnimObject = hit;
            stamp.Buttons = making.StampButton;
            stamp.MySlimes = making.Slimes;
            stamp.HandPointer = hand;
            stamp.Boxes = boxes;
            stamp.HitParticle = hit;
            // All three portion slots point at the same Portions container.
            stamp.Slimes = new[] { portions, portions, portions };
        }
    }

    GameObject StampButton(int index)
    {
        return making.StampButton.transform.GetChild(index).gameObject;
    }

    [Fact]
    public void StampsSlideInAndALockedStampOpensOnlyAfterAWatchedVideo()
    {
        Build();
        GameObject stampPanel = making.StampButton;
        Host.Play(1.0);
        Assert.Equal(new[] { "JellyMakingScene" }, DMAD.Instance.Events);
        Assert.True(recipe.activeSelf);
        // The SlimePanel, made at y 8, is expected at 2.2 after one second, while the stamp panel
        // still waits at x 5.
        Assert.Equal(2.2f, making.Panel.transform.GetChild(1).position.y);
        Assert.Equal(5f, stampPanel.transform.position.x);
        Host.Play(1.1);
        Assert.Equal(0f, stampPanel.transform.position.x);
        scene.SendMessage("onNextClick");
        Host.Play(0.5);
        // Next slides the stamp panel to -4.69. Two Backs bring it only to 0, so the second Back
        // does nothing there.
        Assert.Equal(-4.69f, stampPanel.transform.position.x);
        scene.SendMessage("onBackClick");
        scene.SendMessage("onBackClick");
        Host.Play(0.5);
        Assert.Equal(0f, stampPanel.transform.position.x);
        scene.SendMessage("onNextClick");
        Host.Play(0.5);
        Assert.Equal(-4.69f, stampPanel.transform.position.x);

        Click(StampButton(2), scene, "onStampClick");
        GameObject stamp = making.Stamps.transform.GetChild(2).gameObject;
        // A chosen stamp appears at once and the other buttons lock.
        Assert.True(stamp.activeSelf && !Enabled(StampButton(0)));
        Host.Play(0.48);
        Assert.False(making.Pointer.activeSelf);
        Host.Play(0.04);
        // The pointer shows and the buttons unlock between 0.48 s and 0.52 s after the click.
        Assert.True(making.Pointer.activeSelf && Enabled(StampButton(0)));
        Assert.Equal(3f, stamp.transform.position.x);

        // A watched-video report before any request opens nothing. The locked click asks for a
        // video, keeps the Lock and shows no stamp, and only the report after that request removes
        // the Lock.
        DMAD.Instance.ReportVideoWatched();
        Click(StampButton(1), scene, "onStampClick");
        Assert.True(DMAD.Instance.VideoAsked && On(StampButton(1), 0));
        Assert.False(On(making.Stamps, 1));
        DMAD.Instance.ReportVideoWatched();
        Assert.False(On(StampButton(1), 0));
        Click(StampButton(1), scene, "onStampClick");
        Assert.True(On(making.Stamps, 1));
    }

    [Fact]
    public void TheStampCutsAPortionAtEachDropOnTheSlime()
    {
        Build();
        // 2.1 s lets the stamp panel finish sliding in before the click.
        Host.Play(2.1);
        Click(StampButton(0), scene, "onStampClick");
        Host.Play(0.52);
        GameObject stamp = making.Stamps.transform.GetChild(0).gameObject;
        Drag(stamp, 6f, 3f);
        Host.Play(0.62);
        // A drop away from the slime sends the stamp back to its rest point (3, 0, 0).
        Assert.Equal(new Vector3(3f, 0f, 0f), stamp.transform.position);

        Host.MouseDown(stamp.transform.position);
        Host.MouseMove(new Vector3(0f, 0f, 0f));
        // The buttons stay locked while a stamp is being dragged.
        Assert.False(Enabled(StampButton(0)));
        Host.MouseUp(new Vector3(0f, 0f, 0f));
        Host.Play(1.5);
        Assert.Equal(-2.28f, GameManager.Instance.StampPos);
        // `GameObject.Find` returns only active objects, so this cannot be the template inside the
        // hidden Portions.
        GameObject portion = GameObject.Find("Slime");
        Assert.Equal(new Vector3(-0.06f, -2.48f, -3f), portion.transform.position);
        // The new portion can't be dragged at first and becomes draggable 1.2 s later.
        Assert.False(portion.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0.9f, recipe.GetComponent<tk2dSprite>().scale.x, 5);
        Assert.Equal(0.8f, recipe.transform.GetChild(0).localScale.x, 5);
        Host.Play(1.2);
        Assert.True(portion.GetComponent<BoxCollider>().enabled);
        Host.Play(0.5);
        Assert.Equal(new Vector3(-3f, -3f, 0f), GameObject.Find("HandPointer").transform.position);
        Host.Play(0.1);
        // After the cut the stamp goes back to x 10, its starting point.
        Assert.Equal(10f, stamp.transform.position.x);

        // With JellyId 5 the next cut is the last. `StampPos` steps from -2.28 to -2.48 and the
        // slimes are then hidden.
        GameManager.Instance.JellyId = 5;
        Drag(stamp, 0f, 0f);
        Host.Play(3.3);
        Assert.Equal(-2.48f, GameManager.Instance.StampPos);
        Assert.False(making.Slimes.activeSelf);
    }

    [Fact]
    public void PortionsDropIntoTheBoxesInTurnUntilTheSixthEndsTheScene()
    {
        Build();
        // The portion is placed as a cut would leave it, with `StampPos` at the value of a first
        // cut.
        GameManager.Instance.StampPos = -2.28f;
        GameObject portion = Object.Instantiate(portionTemplate, new Vector3(0f, -2.48f, -3f), Quaternion.identity);
        Host.Play(0.1);
        Drag(portion, 4f, 4f);
        Host.Play(0.62);
        // A miss returns the portion to (Posx 2, StampPos -2.28, -3).
        Assert.Equal(new Vector3(2f, -2.28f, -3f), portion.transform.position);
        Drag(portion, -3f, -4f);
        Host.Play(0.5);
        Assert.Equal(new Vector3(-3f, -4f, -3f), portion.transform.position);
        Assert.True(GameObject.Find("Tick0") != null && Enabled(StampButton(0)));
        Assert.Equal(1, GameManager.Instance.JellyId);
        // A filled box takes the portion's `DragJelly`, so the portion can't be dragged again. It
        // also shows that box's tick, unlocks the stamps and counts JellyId up to 1.
        Assert.Null(portion.GetComponent<DragJelly>());

        GameManager.Instance.JellyId = 5;
        StampButton(0).GetComponent<tk2dButton>().enabled = false;
        // With JellyId 5 and the stamp button locked, the drop at (2, -4) fills Box5, the sixth
        // box.
        Drag(Object.Instantiate(portionTemplate, new Vector3(0f, -2.48f, -3f), Quaternion.identity), 2f, -4f);
        Assert.False(Enabled(StampButton(0)));
        Host.Play(1.0);
        Assert.Equal(6, GameManager.Instance.JellyId);
        Assert.Equal(new[] { "CrossPromotion" }, AdsCalling.Instance.Asked);
        Assert.Null(GameObject.Find("Next"));
        Host.Play(1.0);
        // The sixth portion keeps the stamps locked, asks for a cross-promotion ad and removes
        // Next from view. One more second later the panel is at y 10.
        Assert.Equal(10f, making.Panel.transform.position.y);
    }

    [Fact]
    public void LeavingClearsTheChoicesThatTheWayOutNeedsCleared()
    {
        Host.Load(5);
        scene = Make("Scene");
        scene.AddComponent<SlimeMakingScene>();
        GameManager choices = GameManager.Instance;
        choices.BowlId = choices.RecipeId = choices.ColorId = choices.btnId = choices.JellyId = 2;
        choices.StampPos = -2.48f;
        scene.SendMessage("NextClick");
        Assert.Equal(6, Host.SceneAsked);
        scene.SendMessage("BackClick");
        Assert.Equal(4, Host.SceneAsked);
        // The ids widen to float, so one array holds all six choices. Back resets only `JellyId`
        // and `StampPos`.
        Assert.Equal(new[] { 2f, 2f, 2f, 2f, 0f, 0f }, new[] { choices.BowlId, choices.RecipeId, choices.ColorId, choices.btnId, choices.JellyId, choices.StampPos });
        choices.JellyId = 2;
        choices.StampPos = -2.48f;
        scene.SendMessage("onHomeClick");
        Assert.Equal("MainMenu", Host.SceneAsked);
        // Home clears all six choices to zero.
        Assert.Equal(new float[6], new[] { choices.BowlId, choices.RecipeId, choices.ColorId, choices.btnId, choices.JellyId, choices.StampPos });

        GameObject star = Make("Star");
        star.AddComponent<tk2dButton>();
        star.AddComponent<MeshRenderer>();
        Hidden("Lit", star);
        scene.SendMessage("onStarClick", star);
        Assert.False(Enabled(star) || star.GetComponent<MeshRenderer>().enabled);
        // A star click turns off the star's button and renderer and shows its hidden first child.
        Assert.True(On(star, 0));
    }
}
