// Stand-in for Unity's UI package (namespace UnityEngine.UI), which no registry serves: the
// components that the scripts in src/ set, holding what they are given; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class InputField : Component
    {
        public string text { get; set; } = "";
    }

    public class Button : Component
    {
    }
}
