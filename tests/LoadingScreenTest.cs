/*
 * Runs two loading screens at once: the one with isInter asks for an interstitial and the other
 * for a cross promotion, both between 0.49 and 0.51 s. The bar fills to exactly 1 by about 3 s,
 * when both screens hide.
 */
using UnityEngine;
using Xunit;

public class LoadingScreenTest : SceneTest
{
    [Fact]
    public void FillsTheBarAsksForAnAdAtHalfASecondAndHides()
    {
        GameObject inter = Make("Loading1");
        GameObject bar = Make("Bar", inter);
        bar.transform.localScale = new Vector3(0f, 1f, 1f);
        inter.AddComponent<LoadingScreen>().isInter = true;
        GameObject cross = Make("Loading2");
        Make("Bar", cross);
        cross.AddComponent<LoadingScreen>();

        Host.Play(0.49);
        Assert.Empty(AdsCalling.Instance.Asked);
        Host.Play(0.02);
        Assert.Equal(new[] { "Interstitial", "CrossPromotion" }, AdsCalling.Instance.Asked);
        Host.Play(2.47);
        Assert.InRange(bar.transform.localScale.x, 0.98f, 0.999f);
        Assert.True(inter.activeSelf);
        Host.Play(0.02);
        Assert.Equal(1f, bar.transform.localScale.x);
        Assert.False(inter.activeSelf || cross.activeSelf);
    }
}
