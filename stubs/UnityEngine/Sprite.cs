// Stand-in of the Unity engine: Sprite (no image data).
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}
