// Stand-in for Unity's UI (UnityEngine.UI): a Text keeps its text; a Button does nothing here.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
    }
}
