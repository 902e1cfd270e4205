// Stand-ins for Unity's asset types: named placeholders (missing art is a blank placeholder). The
// types after Sprite and AudioClip are only named by ES2Init's type table and hold nothing.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public struct BoneWeight { }
    public struct Bounds { }
    public struct Color32 { }
    public class Gradient { }
    public struct GradientAlphaKey { }
    public struct GradientColorKey { }
    public struct Matrix4x4 { }
    public struct Rect { }
    public struct Vector4 { }
    public class Material : Object { }
    public class Mesh : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class BoxCollider : Component { }
    public class CapsuleCollider : Component { }
    public class MeshCollider : Component { }
    public class PolygonCollider2D : Component { }
    public class SkinnedMeshRenderer : Component { }
    public class SphereCollider : Component { }
}
