// Stand-in for the Unity engine's UI components (Text, Image) and the event system's question of
// whether the last tap was on the UI.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        internal bool overUI;

        public bool IsPointerOverGameObject() => overUI;
    }
}
