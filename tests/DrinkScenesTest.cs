/*
 * Covers the shake scene and the last scene: fruit drops in, the blender mixes, the jug fills the
 * glass, then topping, straw and pattern picks lead to the drink being drunk. Script fields are
 * wired by hand, and sending a message by name stands for a button press. The scene numbers that
 * next, back and home ask for are checked at the end of each fact.
 */
using UnityEngine;
using Xunit;

public class DrinkScenesTest : SceneTest
{
    /// <summary>
    /// Children named by index, each with an AudioSource, hidden unless active is set, so On and
    /// sound checks can index them.
    /// </summary>
    static GameObject Row(string name, int count, bool active = false)
    {
        GameObject row = Make(name);
        for (int i = 0; i < count; i++)
        {
            Make(i.ToString(), row, active: active).AddComponent<AudioSource>();
        }
        return row;
    }

    [Fact]
    public void TheFruitDropsInThenTheBlenderMixesAndTheJugFillsTheGlass()
    {
        Host.Load(6);
        // FruitId 1 selects child 1 in the fruit, mix and fill rows, the ones the checks read.
        GameManager.Instance.FruitId = 1;
        GameObject sceneObject = Make("Scene");
        ShakeMaking shake = sceneObject.AddComponent<ShakeMaking>();
        shake.Fruite = Row("Fruits", 2);
        shake.MixAnim = Row("Mix", 2);
        shake.GlassFillAnim = Row("Fill", 2);
        shake.Glass = Make("Glass");
        shake.Jug = Button("Jug", enabled: false);
        shake.Milk = Make("Milk");
        shake.Cap = Hidden("Cap");
        shake.Next = Hidden("Next");
        shake.Loading2 = Make("Loading2");
        shake.MachineButton = Make("MachineButton");
        shake.MachineButton.AddComponent<ScaleTo>().enabled = false;
        shake.MachineButton.AddComponent<BoxCollider>().enabled = false;
        shake.ButtonPoint = Hidden("ButtonPoint");
        shake.JugPoint = Hidden("JugPoint");
        shake.Baloons = Hidden("Baloons");
        // Four shown plate pieces with isIce set; after one second piece 0 is hidden and placed at
        // (-0.7, -0.1).
        GameObject plate = Row("Plate", 4, true);
        plate.AddComponent<AudioSource>();
        FruiteAnim pieces = plate.AddComponent<FruiteAnim>();
        pieces.NextTool = shake.MachineButton;
        pieces.Cap = shake.Cap;
        pieces.ButtonPoint = shake.ButtonPoint;
        pieces.isIce = true;

        Host.Play(1.0);
        Assert.True(On(shake.Fruite, 1));
        Assert.False(On(plate, 0));
        Assert.Equal(new Vector3(-0.7f, 0.9f - 1f, 0f), plate.transform.GetChild(0).position);
        Host.Play(3.0);
        // After four seconds the machine button's pulse and collider are on, its pointer and the
        // cap show, the last piece is hidden and the plate's sound is off.
        Assert.True(shake.MachineButton.GetComponent<ScaleTo>().enabled && shake.MachineButton.GetComponent<BoxCollider>().enabled);
        Assert.True(shake.ButtonPoint.activeSelf && shake.Cap.activeSelf && !On(plate, 3));
        Assert.False(plate.GetComponent<AudioSource>().enabled);

        // The machine press sets isFromShaking and hides its pointer; the mix for fruit 1 appears
        // between 2.98 and 3.02 s, and by then the machine button is switched off.
        sceneObject.SendMessage("OnButtonClick");
        Assert.True(GameManager.Instance.isFromShaking);
        Assert.False(shake.ButtonPoint.activeSelf);
        Host.Play(2.98);
        Assert.False(On(shake.MixAnim, 1));
        Host.Play(0.04);
        Assert.True(On(shake.MixAnim, 1));
        Assert.False(shake.MachineButton.GetComponent<ScaleTo>().enabled || shake.MachineButton.GetComponent<BoxCollider>().enabled);
        // 5.5 s later the cap and mix sound are off, while the jug pointer shows and the jug
        // button is enabled.
        Host.Play(5.5);
        Assert.False(shake.Cap.activeSelf || shake.MixAnim.transform.GetChild(1).GetComponent<AudioSource>().enabled);
        Assert.True(shake.JugPoint.activeSelf && Enabled(shake.Jug));
        Host.Play(0.5);
        Assert.Equal(-3.76779f, shake.Glass.transform.position.x);

        // Click sends only while the jug is enabled, so this depends on the enabling checked
        // above.
        Click(shake.Jug, sceneObject, "onJugClick");
        Assert.True(On(shake.GlassFillAnim, 1));
        Assert.False(shake.Jug.activeSelf || shake.Glass.activeSelf || On(shake.MixAnim, 1));
        Host.Play(2.0);
        Assert.True(shake.Next.activeSelf && shake.Baloons.activeSelf);
        // Next clears isFromShaking and asks for scene 7; back asks for scene 5.
        sceneObject.SendMessage("onNextClick");
        Assert.False(GameManager.Instance.isFromShaking);
        Assert.Equal(7, Host.SceneAsked);
        sceneObject.SendMessage("onBackClick");
        Assert.Equal(5, Host.SceneAsked);
    }

    [Fact]
    public void PickedToppingStrawAndPatternBringTheFinishButtonThenTheDrinkIsDrunk()
    {
        Host.Load(7);
        GameManager.Instance.FruitId = 1;
        GameObject sceneObject = Make("Scene");
        LastScene last = sceneObject.AddComponent<LastScene>();
        last.Drinks = Row("Drinks", 2);
        AudioSource sound = last.Drinks.transform.GetChild(1).GetComponent<AudioSource>();
        sound.enabled = false;
        last.Panel = Hidden("Panel");
        last.Buttons = Row("Buttons", 4, true);
        // Button 3 starts at local y -5 and keeps that position until all three picks are made,
        // then is expected at -2.24.
        last.Buttons.transform.GetChild(3).localPosition = new Vector3(0f, -5f, 0f);
        last.Back = Make("Back");
        last.UIButtons = Hidden("UIButtons");
        last.Loading2 = Make("Loading2");
        last.Baloons = Hidden("Baloons");
        // Each name is also a LastScene field and the middle of its click message, such as
        // onTopinsClick.
        string[] rows = { "Topins", "Straws", "Patterns" };
        GameObject[] choices = new GameObject[3];
        for (int r = 0; r < 3; r++)
        {
            GameObject row = Hidden(rows[r]);
            choices[r] = Row(rows[r] + "Choices", 2);
            for (int i = 0; i < 2; i++)
            {
                ObjectsSelection item = Make(i.ToString(), row).AddComponent<ObjectsSelection>();
                item.Total = 2;
                item.AfterSelect = choices[r];
                item.isTopin = r == 0;
                item.isStraw = r == 1;
                item.isPat = r == 2;
            }
            // Sets the public field whose name equals the row name.
            typeof(LastScene).GetField(rows[r]).SetValue(last, row);
        }

        Host.Play(0.1);
        Assert.True(On(last.Drinks, 1));
        for (int r = 0; r < 3; r++)
        {
            Assert.Equal(-5f, last.Buttons.transform.GetChild(3).position.y);
            sceneObject.SendMessage("on" + rows[r] + "Click");
            Assert.Equal(new[] { true, r == 0, r == 1, r == 2 }, new[] { last.Panel.activeSelf, last.Topins.activeSelf, last.Straws.activeSelf, last.Patterns.activeSelf });
            GameObject row = r == 0 ? last.Topins : r == 1 ? last.Straws : last.Patterns;
            // Clicking item 0 then item 1 leaves only choice 1 shown, so a later pick replaces the
            // earlier one.
            row.transform.GetChild(0).gameObject.SendMessage("onObjectClick");
            row.transform.GetChild(1).gameObject.SendMessage("onObjectClick");
            Assert.False(On(choices[r], 0));
            Assert.True(On(choices[r], 1));
            Host.Play(1.0);
        }
        Assert.Equal(-2.24f, last.Buttons.transform.GetChild(3).position.y);

        // Drinking hides the panel, rows, buttons and back; the drink's sound comes on between
        // 2.98 and 3.02 s, and four seconds later the drink's y scale is 0, the buttons and
        // balloons show and the sound is off.
        sceneObject.SendMessage("onDrinkClick");
        Assert.False(last.Panel.activeSelf || last.Topins.activeSelf || last.Buttons.activeSelf || last.Back.activeSelf);
        Host.Play(2.98);
        Assert.False(sound.enabled);
        Host.Play(0.04);
        Assert.True(sound.enabled);
        Host.Play(4.0);
        Assert.Equal(0f, last.Drinks.transform.GetChild(1).localScale.y);
        Assert.True(last.UIButtons.activeSelf && last.Baloons.activeSelf);
        Assert.False(sound.enabled);

        sceneObject.SendMessage("onRateUsClick");
        sceneObject.SendMessage("OnMoreGameClick");
        // Rate-us and more-games open the addresses DMAD gives, in that order.
        Assert.Equal(new[] { DMAD.Instance.ShowRateUs(), DMAD.Instance.ShowMoreFun() }, Host.OpenedUrls);
        sceneObject.SendMessage("onBackClick");
        Assert.Equal(6, Host.SceneAsked);
        // Back asks for scene 6 and clears all three pick flags; home asks for MainMenu by name
        // and clears the flag set just before.
        Assert.False(GameManager.Instance.isTopin || GameManager.Instance.isStraw || GameManager.Instance.IsPat);
        GameManager.Instance.isTopin = true;
        sceneObject.SendMessage("onHomeClick");
        Assert.Equal("MainMenu", Host.SceneAsked);
        Assert.False(GameManager.Instance.isTopin);
    }
}
