/*
 * Expects the first Music object to survive a scene load and a later Music copy to be destroyed,
 * leaving Find with the first.
 */
using UnityEngine;
using Xunit;

public class DontDestoryObjectTest : SceneTest
{
    [Fact]
    public void TheFirstMusicOutlivesSceneLoadsAndLaterCopiesGo()
    {
        GameObject first = Make("Music");
        first.AddComponent<DontDestoryObject>();
        Host.Load(1);
        GameObject copy = Make("Music");
        copy.AddComponent<DontDestoryObject>();
        Host.Play(0.1);

        Assert.True(copy == null);
        Assert.Same(first, GameObject.Find("Music"));
    }
}
