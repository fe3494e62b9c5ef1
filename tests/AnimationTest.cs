/*
 * Drives spinner, drop-in, pulse, wobble and reveal components through the host's simulated clock
 * and checks their transforms, colours and activation at chosen moments. Each fact builds its
 * objects with the base class helpers, then advances time with Host.Play in slices and asserts
 * between slices. The order and length of those slices decide which frame each assertion sees, so
 * a changed duration moves every later expectation.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AnimationTest : SceneTest
{
    /// <summary>
    /// Reads the local z rotation in degrees, the one axis the spinner and wobble checks compare.
    /// </summary>
    static float Z(GameObject obj)
    {
        return obj.transform.localRotation.eulerAngles.z;
    }

    [Fact]
    public void SpinnersTintAndTurnByHalvesThenStartAgainFromNought()
    {
        // Both spinners start fully transparent, so the first check shows that running them raises
        // alpha to 1.
        GameObject[] spinners = { Make("Clockwise"), Make("Anticlockwise") };
        foreach (GameObject spinner in spinners)
        {
            spinner.AddComponent<tk2dSprite>().color = new Color(0f, 0f, 0f, 0f);
        }
        // Both turn at speed 1: after one second the clockwise one is expected at -180 and the
        // anticlockwise one at +180, half a turn each way.
        spinners[0].AddComponent<Rotate360>().Speed = 1f;
        spinners[1].AddComponent<AntiClockRotate360>().Speed = 1f;
        Host.Play(1.0);
        Assert.All(spinners, spinner => Assert.Equal(1f, spinner.GetComponent<tk2dSprite>().color.a));
        Assert.Equal(new[] { -180f, 180f }, spinners.Select(Z));
        // At 1.98 s in all the angles come from summed frame steps, so they are rounded before
        // being compared with just short of a full turn.
        Host.Play(0.98);
        Assert.Equal(new[] { -354f, 354f }, spinners.Select(spinner => (float)System.Math.Round(Z(spinner))));
        // The last 0.02 s completes the turn, and both are expected to read exactly 0 rather than
        // 360, so the angle starts again from nought instead of growing.
        Host.Play(0.02);
        Assert.Equal(new[] { 0f, 0f }, spinners.Select(Z));
    }

    [Fact]
    public void DropInsLandOnTheirPlacesThenPulseShowAndSlideTheNavigation()
    {
        // The drop starts at (2, 1), and the same point is expected after 0.7 s, so it lands back
        // where it was placed.
        GameObject drop = Make("Drop", x: 2f, y: 1f);
        // The animator starts disabled so a later check can see it switched on by landing time.
        drop.AddComponent<Animator>().enabled = false;
        DropDownThenAnnimate dropIn = drop.AddComponent<DropDownThenAnnimate>();
        dropIn.isAfter = true;
        dropIn.Stars = Hidden("Sparkles");
        GameObject rising = Make("Rising", y: 3f);
        // The rising object's sound starts off; it is expected still off at 0.35 s and on by 0.7
        // s.
        rising.AddComponent<AudioSource>().enabled = false;
        rising.AddComponent<Stars>();
        GameObject stars = Group("Stars", 3);
        stars.AddComponent<Animator>().enabled = false;
        stars.AddComponent<StarScript>();
        // Three shown navigation children; after 1.95 s in all the third is expected at y -3.55.
        GameObject navigation = Group("Navigation", 3, true);

        Host.Play(0.35);
        // Appends the rising sound flag to the three star flags, so one array checks all four at
        // 0.35 s: stars 0 and 1 shown, star 2 and the sound not yet.
        Assert.Equal(new[] { true, true, false, false }, Enumerable.Range(0, 3).Select(i => On(stars, i)).Append(rising.GetComponent<AudioSource>().enabled));
        Host.Play(0.35);
        Assert.Equal(new Vector3(2f, 1f, 0f), drop.transform.position);
        Assert.True(drop.GetComponent<Animator>().enabled && dropIn.Stars.activeSelf);
        Assert.Equal(3f, rising.transform.position.y);
        Assert.True(rising.GetComponent<AudioSource>().enabled);
        Host.Play(0.25);
        // By 0.95 s the drop's x scale has dipped below 1 and the stars' animator is on.
        Assert.True(drop.transform.localScale.x < 1f && stars.GetComponent<Animator>().enabled);
        Host.Play(1.0);
        Assert.Equal(-3.55f, navigation.transform.GetChild(2).position.y);
    }

    [Fact]
    public void PulsesAndWobblesKeepMovingWithinTheirBounds()
    {
        ScaleTo pulse = Make("Pulse").AddComponent<ScaleTo>();
        pulse.ScaleDown = 0.8f;
        pulse.ScaleUp = 1.2f;
        pulse.Speed = 0.1f;
        GameObject once = Make("Once");
        ScaleUpDownNew grow = once.AddComponent<ScaleUpDownNew>();
        // With both flags set, reaching the target is expected to send Exit to the target object,
        // which the host records as a quit.
        grow.ScaleToOnceFlag = grow.callFuncOnEnd = true;
        grow.xScale = grow.yScale = grow.time = 2f;
        grow.targetObject = Make("Menu");
        // The menu is disabled, so its own start-up stays out of the way; Exit is still expected
        // to arrive by message.
        grow.targetObject.AddComponent<MainMenu>().enabled = false;
        grow.targetFunction = "Exit";
        // With ScaleByFlag and factor 2 the y scale is expected at exactly 2 after the sampling
        // frames, not 4, so the factor is applied once.
        ScaleUpDownNew by = Make("By").AddComponent<ScaleUpDownNew>();
        by.ScaleByFlag = true;
        by.xScale = by.yScale = 2f;
        by.time = 1f;
        GameObject slime = Make("Slime");
        slime.AddComponent<SlimeAnim>();
        GameObject jelly = Make("Jelly");
        jelly.AddComponent<JellyEffect>();
        GameObject hand = Make("Hand");
        hand.AddComponent<HandAnim>().Z = 30f;

        // Samples x scale after each of 60 single frame steps; the min and max ranges allow about
        // one step of overshoot past 0.8 and 1.2.
        float[] pulses = Enumerable.Range(0, 60).Select(i => { Host.Play(Host.Step); return pulse.transform.localScale.x; }).ToArray();
        Assert.InRange(pulses.Min(), 0.79f, 0.91f);
        Assert.InRange(pulses.Max(), 1.19f, 1.31f);
        Assert.Equal(2f, by.transform.localScale.y);
        Host.Play(1.0);
        Assert.Equal(new Vector3(2f, 2f, 1f), once.transform.localScale);
        Assert.True(Host.HasQuit);
        Assert.Equal(0.61f, slime.transform.localScale.x);
        Assert.Equal(new Vector3(0.295f, 0.31f, 0f), slime.transform.position);
        Assert.Equal(new[] { 12.15f, 30f }, new[] { Z(slime), Z(hand) });
        Assert.InRange(jelly.transform.localScale.x, 1f, 1.1f);

        // Resetting the scale and toggling the object restarts the once-scale: from 1 toward 2
        // over time 2, one second later it is expected halfway, at 1.5.
        once.transform.localScale = new Vector3(1f, 1f, 1f);
        once.SetActive(false);
        once.SetActive(true);
        Host.Play(1.0);
        Assert.Equal(1.5f, once.transform.localScale.x, 3);
    }

    [Fact]
    public void RevealsFadeInWhiteAndShowTwoOtherParticlesEveryTwoSeconds()
    {
        tk2dSprite paste = Make("Paste").AddComponent<tk2dSprite>();
        // The paste starts dark red and clear; after 0.1 s it is expected white with a small
        // alpha, and about 4 s later fully opaque.
        paste.color = new Color(0.5f, 0f, 0f, 0f);
        paste.gameObject.AddComponent<ColorMixAnim>();
        GameObject particles = Group("Particles", 2);
        particles.AddComponent<ParticleScript>();
        // Lists the indices of shown particles as a string, such as "0", "1" or "01", so the sets
        // can be compared across time.
        string Shown()
        {
            return string.Concat(Enumerable.Range(0, 2).Where(i => On(particles, i)));
        }

        Host.Play(0.1);
        Assert.Equal(new[] { 1f, 1f, 1f }, new[] { paste.color.r, paste.color.g, paste.color.b });
        Assert.InRange(paste.color.a, 0.01f, 0.1f);
        string first = Shown();
        Assert.InRange(first.Length, 1, 2);
        Host.Play(2.0);
        // Two seconds later the shown set is expected to differ from the first.
        Assert.NotEqual(first, Shown());
        Host.Play(2.0);
        Assert.InRange(Shown().Length, 1, 2);
        Assert.InRange(paste.color.a, 0.999f, 1.011f);
    }
}
