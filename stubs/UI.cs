// Stand-in for the Unity engine's UI (UnityEngine.UI) and event system namespaces: not the engine; the widgets
// keep the values the game's scripts set, nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }

    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
    }

    public class Button : MonoBehaviour
    {
        public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white };
    }

    public class GridLayoutGroup : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
    // Placeholder: the scripts only name the namespace.
    public class EventSystem : MonoBehaviour { }
}
