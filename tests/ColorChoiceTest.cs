using UnityEngine;
using Xunit;

public class ColorChoiceTest : SceneTest
{
    [Fact]
    public void TheSwatchesFallAndTheChosenColourPoursThenHandsOnByRecipe()
    {
        for (int recipe = 0; recipe < 3; recipe++)
        {
            Host.Reset();
            GameManager.Instance.RecipeId = recipe;
            GameObject panel = Make("Panel", y: 8f);
            panel.AddComponent<AudioSource>().enabled = false;
            ColorPanel colorPanel = panel.AddComponent<ColorPanel>();
            colorPanel.Colors = Make("Colors", active: false);
            colorPanel.ColorsToDrag = Make("ColorsToDrag", active: false);
            GameObject anim = Make("Anim", active: false);
            GameObject bowl = Make("Bowl", y: -2f, active: false);
            bowl.AddComponent<BoxCollider>();
            DragColors[] colours = new DragColors[6];
            for (int i = 0; i < 6; i++)
            {
                GameObject swatch = Make("Swatch" + i, colorPanel.Colors, y: 8f);
                swatch.AddComponent<AudioSource>().enabled = false;
                swatch.AddComponent<tk2dSprite>();
                swatch.AddComponent<MeshRenderer>();
                Make("Done", swatch, active: false);
                Make("Mix" + i, anim).transform.localScale = new Vector3(0f, 0f, 1f);
                GameObject colour = Make("Colour" + i, colorPanel.ColorsToDrag, i - 2.5f);
                colour.AddComponent<MeshRenderer>().enabled = false;
                colour.AddComponent<tk2dSprite>();
                Make("Pour", colour, active: false);
                colours[i] = colour.AddComponent<DragColors>();
                colours[i].Id = i;
                colours[i].Posx = i - 2.5f;
                colours[i].CollisionObject = bowl;
                colours[i].ColorsToDrag = colorPanel.ColorsToDrag;
                colours[i].AnimObject = anim;
                colours[i].Btns = colorPanel.Colors;
                colours[i].Panel = panel;
                colours[i].StarsParticle = Make("StarsParticle");
                colours[i].HandPointer = Make("Hand", active: false);
                colours[i].NextTool = Make("NextTool", active: false);
                colours[i].Beats = Make("Beats", active: false);
                colours[i].Gliter = Make("Gliter", active: false);
            }
            DragColors chosen = colours[3];
            GameObject[] swatches = { colorPanel.Colors.transform.GetChild(0).gameObject, colorPanel.Colors.transform.GetChild(1).gameObject };

            Host.Play(0.9);
            Assert.Equal(2.87f, panel.transform.position.y);
            Assert.True(colorPanel.ColorsToDrag.activeSelf);
            for (int i = 0; i < 6; i++)
            {
                Assert.Equal(new[] { -2.56f, -1.56f, -0.52f, 0.52f, 1.56f, 2.56f }[i], colorPanel.Colors.transform.GetChild(i).position.x);
            }
            if (recipe == 0)
            {
                Host.MouseDown(chosen.transform.position);
                Assert.Equal(0.3f, colorPanel.Colors.transform.GetChild(3).GetComponent<tk2dSprite>().color.a);
                Host.MouseMove(new Vector3(3f, -3f, 0f));
                Host.MouseUp(new Vector3(3f, -3f, 0f));
                Assert.Equal(1f, colorPanel.Colors.transform.GetChild(3).GetComponent<tk2dSprite>().color.a);
                Host.Play(1.0);
                Assert.Equal(new Vector3(0.5f, 0f, 0f), chosen.transform.position);
            }

            Host.MouseDown(chosen.transform.position);
            Host.MouseMove(new Vector3(0f, -2f, 0f));
            Host.MouseUp(new Vector3(0f, -2f, 0f));
            Assert.Equal(3, GameManager.Instance.ColorId);
            Assert.All(colours, c => Assert.False(c.GetComponent<BoxCollider>().enabled));
            Host.Play(4.0);
            Assert.Equal(1f, anim.transform.GetChild(3).localScale.x);
            Assert.True(swatches[0].transform.GetChild(0).gameObject.activeSelf);
            Assert.False(swatches[1].transform.GetChild(0).gameObject.activeSelf);
            Host.Play(0.2);
            Assert.True(swatches[1].transform.GetChild(0).gameObject.activeSelf);
            Host.Play(2.02);
            Assert.Equal(new[] { recipe == 0, recipe == 1, recipe == 2 }, new[] { chosen.NextTool.activeSelf, chosen.Beats.activeSelf, chosen.Gliter.activeSelf });
            Assert.True(chosen == null && panel == null && colorPanel.ColorsToDrag == null && colorPanel.Colors == null);
        }
    }
}
