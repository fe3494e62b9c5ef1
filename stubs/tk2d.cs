// Stand-in for 2D Toolkit's sprite and button, which can't be had here, written from their callers
// in src/. A click is the host sending the button's message to its target while it is enabled.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);
    public int SortingOrder;
    public Vector3 scale = new Vector3(1f, 1f, 1f);
}

public class tk2dButton : MonoBehaviour
{
}
