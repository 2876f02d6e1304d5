// Stand-in for the Unity engine: textures, held by reference only (nothing is drawn).
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }
}
