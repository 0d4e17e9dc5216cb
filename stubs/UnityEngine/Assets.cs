// Stand-in for Unity's engine API (not the engine): assets, renderers, animation and attributes, as plain data holders.
using System;

namespace UnityEngine
{
    /// <summary>Text data.</summary>
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    /// <summary>An image (no pixels are kept).</summary>
    public class Texture : Object { }

    /// <summary>A sprite (no pixels are kept).</summary>
    public class Sprite : Object { }

    /// <summary>A material with a colour.</summary>
    public class Material : Object
    {
        public Color color = Color.white;
    }

    /// <summary>Draws the object with a material (nothing is drawn).</summary>
    public class Renderer : Component
    {
        public Material material;
        public Material sharedMaterial { get { return material; } set { material = value; } }
    }

    public class MeshRenderer : Renderer { }

    /// <summary>3D text.</summary>
    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    /// <summary>An animation: playing only records that it played.</summary>
    public class Animation : Behaviour
    {
        public bool Play(PlayMode mode) { return true; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeFieldAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
        public int order;
    }
}
