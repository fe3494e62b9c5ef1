/*
 * Runs the colour choice once for each of three recipes: the panel drops, the swatches spread, a
 * colour is dragged onto the bowl, its pour plays, and the tool for that recipe is shown while the
 * panel objects are destroyed. Each pass rebuilds everything after Host.Reset, so nothing from a
 * previous recipe leaks into the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ColorChoiceTest : SceneTest
{
    [Fact]
    public void TheSwatchesFallAndTheChosenColourPoursThenHandsOnByRecipe()
    {
        for (int recipe = 0; recipe < 3; recipe++)
        {
            // Clears the scene left by the previous pass before building again.
            Host.Reset();
            GameManager.Instance.RecipeId = recipe;
            GameObject panel = Make("Panel", y: 8f);
            panel.AddComponent<AudioSource>().enabled = false;
            ColorPanel colorPanel = panel.AddComponent<ColorPanel>();
            GameObject swatches = colorPanel.Colors = Hidden("Colors");
            GameObject colours = colorPanel.ColorsToDrag = Hidden("ColorsToDrag");
            GameObject anim = Hidden("Anim");
            for (int i = 0; i < 6; i++)
            {
                GameObject swatch = Make("Swatch" + i, swatches, y: 8f);
                swatch.AddComponent<AudioSource>().enabled = false;
                swatch.AddComponent<tk2dSprite>();
                swatch.AddComponent<MeshRenderer>();
                Hidden("Done", swatch);
                // Each mix starts at scale 0; the chosen one, index 3, is expected at 1 after the
                // pour.
                Make("Mix" + i, anim).transform.localScale = new Vector3(0f, 0f, 1f);
                // The six colours sit at x -2.5 to 2.5 in steps of 1, so index 3 is at 0.5, the
                // same as Posx.
                Make("Colour" + i, colours, i - 2.5f).AddComponent<BoxCollider>();
            }
            GameObject colour = colours.transform.GetChild(3).gameObject;
            colour.AddComponent<MeshRenderer>().enabled = false;
            colour.AddComponent<tk2dSprite>();
            Hidden("Pour", colour);
            DragColors chosen = colour.AddComponent<DragColors>();
            chosen.Id = 3;
            chosen.Posx = 0.5f;
            chosen.CollisionObject = Make("Bowl", y: -2f, active: false);
            chosen.CollisionObject.AddComponent<BoxCollider>();
            chosen.ColorsToDrag = colours;
            chosen.AnimObject = anim;
            chosen.Btns = swatches;
            chosen.Panel = panel;
            chosen.StarsParticle = Make("StarsParticle");
            chosen.HandPointer = Hidden("Hand");
            // Assigning inside the initializer wires the fields and keeps the three objects in
            // recipe order for the last check.
            GameObject[] next = { chosen.NextTool = Hidden("NextTool"), chosen.Beats = Hidden("Beats"), chosen.Gliter = Hidden("Gliter") };

            Host.Play(0.9);
            Assert.Equal(2.87f, panel.transform.position.y);
            Assert.True(colours.activeSelf);
            Assert.Equal(new[] { -2.56f, -1.56f, -0.52f, 0.52f, 1.56f, 2.56f }, Enumerable.Range(0, 6).Select(i => swatches.transform.GetChild(i).position.x));
            tk2dSprite button = swatches.transform.GetChild(3).GetComponent<tk2dSprite>();
            if (recipe == 0)
            {
                // Only the first pass releases away from the bowl: pressing dims the matching
                // swatch to alpha 0.3, letting go at (3, -3) restores it, and one second later the
                // colour is back at (0.5, 0, 0).
                Host.MouseDown(colour.transform.position);
                Assert.Equal(0.3f, button.color.a);
                Host.MouseMove(new Vector3(3f, -3f, 0f));
                Host.MouseUp(new Vector3(3f, -3f, 0f));
                Assert.Equal(1f, button.color.a);
                Host.Play(1.0);
                Assert.Equal(new Vector3(0.5f, 0f, 0f), colour.transform.position);
            }

            // Drops the colour at (0.5, -2), over the bowl placed at y -2.
            Drag(colour, 0.5f, -2f);
            Assert.Equal(3, GameManager.Instance.ColorId);
            // After a drop every colour's collider is expected off, so no second colour can be
            // picked.
            Assert.All(Enumerable.Range(0, 6), i => Assert.False(colours.transform.GetChild(i).GetComponent<BoxCollider>().enabled));
            Host.Play(4.15);
            Assert.Equal(1f, anim.transform.GetChild(3).localScale.x);
            Assert.True(On(swatches.transform.GetChild(0).gameObject, 0));
            Assert.False(On(swatches.transform.GetChild(1).gameObject, 0));
            Host.Play(2.07);
            // Only the tool whose index equals the recipe is shown.
            Assert.Equal(new[] { recipe == 0, recipe == 1, recipe == 2 }, next.Select(tool => tool.activeSelf));
            // Destroyed Unity objects compare equal to null, so this checks that the drag script,
            // panel, colours and swatches are all gone.
            Assert.True(chosen == null && panel == null && colours == null && swatches == null);
        }
    }
}
