// Stand-in for the Unity engine's UI (UnityEngine.UI): the graphics and controls hold the state
// the game sets, for the host to show; clicks reach the game through the host.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Scrollbar : Selectable
    {
        float barValue;
        float barSize = 0.2f;

        public float value { get { return barValue; } set { barValue = Mathf.Clamp01(value); } }
        public float size { get { return barSize; } set { barSize = Mathf.Clamp01(value); } }
    }
}
