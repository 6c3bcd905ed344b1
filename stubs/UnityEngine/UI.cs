// Stand-in for Unity's UI (UnityEngine.UI) and scene management (UnityEngine.SceneManagement): the
// widgets' values that this project sets, with nothing drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
        public Vector2 spacing;
    }
}

/// <summary>BaseView imports this namespace and calls nothing in it; a namespace is seen from another
/// assembly only through a type, so it holds this one.</summary>
namespace UnityEngine.SceneManagement
{
    internal static class SceneManager
    {
    }
}
