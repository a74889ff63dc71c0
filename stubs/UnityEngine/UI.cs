// Stand-in for Unity's UnityEngine.UI and UnityEngine.SceneManagement, not Unity itself: only the
// members that src/ calls.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Starts loading the scene; it opens once progress holds at 0.9 and activation is allowed.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            op.scene = sceneName;
            Engine.loads.Add(op);
            return op;
        }
    }
}
