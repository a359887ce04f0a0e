// Stand-in for UnityEngine.UI: the widgets hold their text, colour and state; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }

    public class Toggle : Behaviour
    {
        public bool isOn = true;
    }
}
