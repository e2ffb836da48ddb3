// Stand-in for the Unity engine's UI module (UnityEngine.UI), with the members the scripts use.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }

    public class Image : Behaviour
    {
        float _fillAmount = 1f;
        public Sprite sprite;
        public float fillAmount { get => _fillAmount; set => _fillAmount = System.Math.Clamp(value, 0f, 1f); }
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    // Stand-in for the Unity engine's scene manager: loads a scene the host registered with Host.RegisterScene.
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        /// <summary>The scene replaces the current one at the end of the frame.</summary>
        public static void LoadSceneAsync(string sceneName, LoadSceneMode mode) => Host.LoadSceneAsync(sceneName);
    }
}

namespace UnityEngine.Advertisements
{
    // Stand-in for the Unity engine's ads module: Shop.cs names the namespace and calls nothing in it.
    public static class Advertisement { }
}
