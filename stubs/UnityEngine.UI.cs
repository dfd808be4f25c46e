/*
 * Stand-in for the Unity engine's UI and splash screen parts (not Unity itself): only the members
 * that the game's scripts call.
 */
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        private float fill;

        /// <summary>Kept within 0..1, as the engine's is.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }

        public Sprite sprite;
        public Color color;
        public bool raycastTarget = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Rendering
{
    public static class SplashScreen
    {
        /// <summary>The splash shows for the first second of game time.</summary>
        public static bool isFinished => Time.time >= 1f;
    }
}
