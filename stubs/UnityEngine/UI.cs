// Stand-in for Unity's UI components (not Unity itself): what an image or text shows.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }
}
