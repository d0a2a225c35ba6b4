// A plain stand-in for the Unity engine's UI controls: only the values the game scripts read and write.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }
}
