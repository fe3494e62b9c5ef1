/*
 * Walks the mixing scene for one bowl, recipe and colour: cap clicks open the tube and glitter,
 * the tube spreads cream and is destroyed, and the spray runs and is destroyed. The machine then
 * arrives, mixes the chosen recipe and leaves as the next button slides in. Time is split into
 * slices just either side of each expected switch, so those edges show exactly when each step
 * happens.
 */
using UnityEngine;
using Xunit;

public class MixingSceneTest : SceneTest
{
    [Fact]
    public void CreamThenSprayThenTheMachineMixesTheChosenRecipeInTheChosenColour()
    {
        Host.Load(3);
        // Bowl 1 picks bowl child 1, recipe 1 the beats mixer, and colour 2 that mixer's child 2.
        GameManager.Instance.BowlId = 1;
        GameManager.Instance.RecipeId = 1;
        GameManager.Instance.ColorId = 2;
        GameObject sceneObject = Make("Scene");
        MixingScene scene = sceneObject.AddComponent<MixingScene>();
        scene.Bowl = Group("Bowl", 2);
        scene.Tube = Group("Tube", 2);
        scene.Tube.AddComponent<BoxCollider>().enabled = false;
        scene.Tube.AddComponent<Animator>();
        scene.Gliter = Group("Gliter", 2);
        scene.Gliter.AddComponent<BoxCollider>().enabled = false;
        scene.Spray = Hidden("Spray");
        scene.Spray.AddComponent<Animator>().enabled = false;
        scene.Machine = Make("Machine");
        Make("Idle", scene.Machine);
        GameObject running = Hidden("Running", scene.Machine);
        Make("Bowl", running).AddComponent<Animator>().enabled = false;
        GameObject mixer = Make("Mixer", running);
        mixer.AddComponent<Animator>().enabled = false;
        mixer.AddComponent<AudioSource>().enabled = false;
        // The start button is a disabled child of the machine; the machine is hidden only after
        // building, so its children keep their own flags.
        GameObject machineButton = Button("Start", scene.Machine, false);
        scene.Machine.SetActive(false);
        scene.CapPointer = Make("CapPointer");
        scene.MainPointer = Hidden("MainPointer");
        scene.TubePointer = Make("TubePointer");
        scene.Cream = Hidden("Cream");
        scene.SprayPointer = Make("SprayPointer");
        scene.SprayCreame = Hidden("SprayCreame");
        scene.MachinePointer = Hidden("MachinePointer");
        scene.Ingredients = Make("Ingredients");
        scene.StarsParticle = Make("StarsParticle");
        scene.SimpleMixure = Group("SimpleMixure", 3);
        scene.BeatsMixer = Group("BeatsMixer", 3);
        scene.GliterMixer = Group("GliterMixer", 3);
        scene.NextButton = Make("Next", x: 10f);

        Host.Play(0.1);
        Assert.Equal(new[] { "MixingScene" }, DMAD.Instance.Events);
        Assert.Equal(new[] { "Interstitial" }, AdsCalling.Instance.Asked);
        Assert.True(On(scene.Bowl, 1));
        sceneObject.SendMessage("onGlitCapClick");
        sceneObject.SendMessage("onCapClick");
        Assert.True(scene.Gliter.GetComponent<BoxCollider>().enabled && scene.Tube.GetComponent<BoxCollider>().enabled && scene.MainPointer.activeSelf);
        sceneObject.SendMessage("onTubeClick");
        // At 3.02 s the cream is at full scale, the tube is destroyed and the spray shows.
        Host.Play(3.02);
        Assert.Equal(1f, scene.Cream.transform.localScale.x);
        Assert.True(scene.Tube == null && scene.Spray.activeSelf);
        sceneObject.SendMessage("onSprayClick");
        Assert.True(scene.Spray.GetComponent<Animator>().enabled && scene.SprayCreame.activeSelf);
        // The spray is destroyed by 5.08 s with the machine button still off; 0.04 s later the
        // machine is at (0.69, 1.68), the button enabled and the running parts shown.
        Host.Play(5.08);
        Assert.True(scene.Spray == null && !Enabled(machineButton));
        Host.Play(0.04);
        Assert.Equal(new Vector3(0.69f, 1.68f, 0f), scene.Machine.transform.position);
        Assert.True(Enabled(machineButton) && scene.MachinePointer.activeSelf && running.activeSelf);

        // Sent through Click, so it arrives only because the button was enabled.
        Click(machineButton, sceneObject, "onMachineClick");
        Assert.False(Enabled(machineButton) || scene.Ingredients.activeSelf);
        Assert.True(mixer.GetComponent<Animator>().enabled && mixer.GetComponent<AudioSource>().enabled);
        // Only the beats mixer's child 2 shows, matching recipe 1 and colour 2.
        Assert.Equal(new[] { false, true, false }, new[] { On(scene.SimpleMixure, 2), On(scene.BeatsMixer, 2), On(scene.GliterMixer, 2) });
        Host.Play(3.98);
        // Running stays shown at 3.98 s and is gone by 6.02 s, when the machine has moved to (10,
        // 2.41) and Next has slid from x 10 to 2.5.
        Assert.True(running.activeSelf);
        Host.Play(2.04);
        Assert.False(running.activeSelf);
        Assert.Equal(new Vector3(10f, 2.41f, 0f), scene.Machine.transform.position);
        Assert.Equal(2.5f, scene.NextButton.transform.position.x);
        sceneObject.SendMessage("onNextClick");
        Assert.Equal(4, Host.SceneAsked);
        sceneObject.SendMessage("onBackClick");
        Assert.Equal(2, Host.SceneAsked);
    }
}
