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

    /// <summary>
    /// A button click: its message goes to the target, with the button, while the button is enabled.
    /// </summary>
    protected static void Click(GameObject button, GameObject target, string message)
    {
        if (button.GetComponent<tk2dButton>().enabled)
        {
            target.SendMessage(message, button);
        }
    }

    /// <summary>
    /// Presses the mouse on the object, moves it to x, y and lets go there.
    /// </summary>
    protected static void Drag(GameObject obj, float x, float y)
    {
        Host.MouseDown(obj.transform.position);
        Host.MouseMove(new Vector3(x, y, 0f));
        Host.MouseUp(new Vector3(x, y, 0f));
    }
}
