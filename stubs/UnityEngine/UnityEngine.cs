// Stand-in for Unity (UnityEngine): the objects, components and images that the plug-in touches.
// No engine runs; a Texture2D holds the size read from its PNG header.
namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61 }

    public class Object
    {
        public HideFlags hideFlags { get; set; }

        public static void DontDestroyOnLoad(Object target) { }
    }

    public sealed class GameObject : Object
    {
        public Component AddComponent(System.Type type)
        {
            var component = (Component)System.Activator.CreateInstance(type, true);
            component.gameObject = this;
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component { }

    public sealed class Texture2D : Object
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        public int width { get; }

        public int height { get; }
    }

    public sealed class Sprite : Object
    {
        public Sprite(Texture2D texture) { this.texture = texture; }

        public Texture2D texture { get; }
    }
}
