using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's state is static, as Unity's is: each test starts from an empty scene, a reset
/// GameManager and fresh ad stand-ins, and builds its objects the way its scene holds them.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        DMAD.Reset();
        AdsCalling.Reset();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    protected static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
        {
            obj.transform.SetParent(parent.transform, false);
        }
        obj.transform.localPosition = new Vector3(x, y, 0f);
        obj.SetActive(active);
        return obj;
    }

    protected static GameObject Hidden(string name, GameObject parent = null)
    {
        return Make(name, parent, active: false);
    }

    // An object whose children are named by their index.
    protected static GameObject Group(string name, int count, bool shown = false)
    {
        GameObject group = Make(name);
        for (int i = 0; i < count; i++)
        {
            Make(i.ToString(), group, active: shown);
        }
        return group;
    }

    protected static GameObject Button(string name, GameObject parent = null, bool enabled = true, float x = 0f)
    {
        GameObject button = Make(name, parent, x);
        button.AddComponent<tk2dButton>().enabled = enabled;
        return button;
    }

    protected static bool Enabled(GameObject button)
    {
        return button.GetComponent<tk2dButton>().enabled;
    }

    protected static bool On(GameObject parent, int index)
    {
        return parent.transform.GetChild(index).gameObject.activeSelf;
    }

    // A click sends the button's message, with the button, to its target while it is enabled.
    protected static void Click(GameObject button, GameObject target, string message)
    {
        if (Enabled(button))
        {
            target.SendMessage(message, button);
        }
    }

    // Presses the mouse on the object, moves it to x, y and lets go there.
    protected static void Drag(GameObject obj, float x, float y)
    {
        Host.MouseDown(obj.transform.position);
        Host.MouseMove(new Vector3(x, y, 0f));
        Host.MouseUp(new Vector3(x, y, 0f));
    }
}
