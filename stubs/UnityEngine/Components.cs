// Stand-in for the Unity engine, which can't be had here: the built-in components, the camera,
// input and the application calls that the scripts in src/ use.

namespace UnityEngine
{
    public class BoxCollider : Behaviour
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// The box around the object's position, sized by the collider and the object's scale.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.localScale;
                return new Bounds { center = transform.position, size = new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z) };
            }
        }
    }

    public class MeshRenderer : Behaviour
    {
    }

    public class Animator : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>
    /// One screen unit is one world unit.
    /// </summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keyDown == key;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            Host.Ask(index);
        }

        public static void LoadLevel(string name)
        {
            Host.Ask(name);
        }

        public static void OpenURL(string url)
        {
            Host.OpenedUrls.Add(url);
        }

        public static void Quit()
        {
            Host.HasQuit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Application.LoadLevel(sceneBuildIndex);
        }
    }
}
