using UnityEngine;
using Xunit;

public class MixingSceneTest : SceneTest
{
    static GameObject WithChildren(string name, int count, bool active = true)
    {
        GameObject parent = Make(name, active: active);
        for (int i = 0; i < count; i++)
        {
            Make(name + i, parent, active: false);
        }
        return parent;
    }

    [Fact]
    public void CreamThenSprayThenTheMachineMixesTheChosenRecipeInTheChosenColour()
    {
        Host.Load(3);
        GameManager.Instance.BowlId = 1;
        GameManager.Instance.RecipeId = 1;
        GameManager.Instance.ColorId = 2;
        GameObject sceneObject = Make("Scene");
        MixingScene scene = sceneObject.AddComponent<MixingScene>();
        scene.Bowl = WithChildren("Bowl", 2);
        scene.Tube = WithChildren("Tube", 2);
        scene.Tube.AddComponent<BoxCollider>().enabled = false;
        scene.Tube.AddComponent<Animator>().enabled = false;
        scene.Tube.transform.GetChild(1).gameObject.SetActive(true);
        scene.Gliter = WithChildren("Gliter", 2);
        scene.Gliter.AddComponent<BoxCollider>().enabled = false;
        scene.Spray = Make("Spray", active: false);
        scene.Spray.AddComponent<Animator>().enabled = false;
        scene.Machine = WithChildren("Machine", 3, false);
        scene.Machine.transform.GetChild(0).gameObject.SetActive(true);
        GameObject running = scene.Machine.transform.GetChild(1).gameObject;
        Make("Bowl", running).AddComponent<Animator>().enabled = false;
        GameObject mixer = Make("Mixer", running);
        mixer.AddComponent<Animator>().enabled = false;
        mixer.AddComponent<AudioSource>().enabled = false;
        GameObject machineButton = scene.Machine.transform.GetChild(2).gameObject;
        machineButton.SetActive(true);
        machineButton.AddComponent<tk2dButton>().enabled = false;
        scene.CapPointer = Make("CapPointer");
        scene.MainPointer = Make("MainPointer", active: false);
        scene.TubePointer = Make("TubePointer");
        scene.Cream = Make("Cream", active: false);
        scene.SprayPointer = Make("SprayPointer");
        scene.SprayCreame = Make("SprayCreame", active: false);
        scene.MachinePointer = Make("MachinePointer", active: false);
        scene.Ingredients = Make("Ingredients");
        scene.StarsParticle = Make("StarsParticle");
        scene.SimpleMixure = WithChildren("SimpleMixure", 4);
        scene.BeatsMixer = WithChildren("BeatsMixer", 4);
        scene.GliterMixer = WithChildren("GliterMixer", 4);
        scene.NextButton = Make("Next", x: 10f);

        Host.Play(0.1);
        Assert.Equal(new[] { "MixingScene" }, DMAD.Instance.Events);
        Assert.Equal(new[] { "Interstitial" }, AdsCalling.Instance.Asked);
        Assert.True(scene.Bowl.transform.GetChild(1).gameObject.activeSelf);

        sceneObject.SendMessage("onGlitCapClick");
        Assert.True(scene.Gliter.GetComponent<BoxCollider>().enabled);
        sceneObject.SendMessage("onCapClick");
        Assert.True(scene.Tube.GetComponent<BoxCollider>().enabled && scene.MainPointer.activeSelf);
        Assert.False(scene.Tube.transform.GetChild(1).gameObject.activeSelf || scene.CapPointer.activeSelf);

        sceneObject.SendMessage("onTubeClick");
        Host.Play(2.0);
        Assert.Equal(1f, scene.Cream.transform.localScale.x);
        Assert.False(scene.Spray.activeSelf);
        Host.Play(1.02);
        Assert.True(scene.Tube == null && scene.Spray.activeSelf);

        sceneObject.SendMessage("onSprayClick");
        Assert.True(scene.Spray.GetComponent<Animator>().enabled && scene.SprayCreame.activeSelf);
        Host.Play(3.02);
        Assert.True(scene.Spray == null && scene.Machine.activeSelf);
        Host.Play(2.06);
        Assert.False(machineButton.GetComponent<tk2dButton>().enabled);
        Host.Play(0.04);
        Assert.Equal(new Vector3(0.69f, 1.68f, 0f), scene.Machine.transform.position);
        Assert.True(machineButton.GetComponent<tk2dButton>().enabled && scene.MachinePointer.activeSelf && running.activeSelf);

        Click(machineButton, sceneObject, "onMachineClick");
        Assert.False(machineButton.GetComponent<tk2dButton>().enabled || scene.Ingredients.activeSelf);
        Assert.True(mixer.GetComponent<Animator>().enabled && mixer.GetComponent<AudioSource>().enabled);
        Assert.True(scene.BeatsMixer.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(scene.SimpleMixure.transform.GetChild(2).gameObject.activeSelf || scene.GliterMixer.transform.GetChild(2).gameObject.activeSelf);
        Host.Play(3.98);
        Assert.True(running.activeSelf);
        Host.Play(0.04);
        Assert.False(running.activeSelf);
        Host.Play(2.0);
        Assert.Equal(new Vector3(10f, 2.41f, 0f), scene.Machine.transform.position);
        Assert.Equal(2.5f, scene.NextButton.transform.position.x);

        sceneObject.SendMessage("onNextClick");
        Assert.Equal(4, Host.SceneAsked);
        sceneObject.SendMessage("onBackClick");
        Assert.Equal(2, Host.SceneAsked);
    }
}
