// Plain stand-in for the Unity engine (not Unity itself): rendering data only, nothing is drawn.
// Art the project lacks is a blank placeholder of these types.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        internal Renderer owner;

        public Material(string name) { this.name = name; }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public void SetColor(string property, Color value) { colors[property] = value; }
        public Color GetColor(string property) { Color c; return colors.TryGetValue(property, out c) ? c : Color.white; }
        public void SetTexture(string property, Texture value) { textures[property] = value; }
        public Texture GetTexture(string property) { Texture t; return textures.TryGetValue(property, out t) ? t : null; }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
    }

    public class Renderer : Component
    {
        Material current;

        public Material sharedMaterial { get { return current; } set { current = value; } }

        // Each renderer gets its own copy on first use, so tinting one leaves the shared material alone.
        public Material material
        {
            get
            {
                // The copy keeps the source's name, while Unity's instance copy gets " (Instance)"
                // added to its name.
                if (current != null && current.owner != this)
                    current = new Material(current) { owner = this };
                return current;
            }
            set { current = value; }
        }
    }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Gets a made-up name from its size, such as "Texture2D 4x4"; in Unity a new Texture2D has
        /// an empty name.
        /// </summary>
        public Texture2D(int width, int height) : base("Texture2D " + width + "x" + height) { }
    }

    public class Cubemap : Texture
    {
        public Cubemap(string name) : base(name) { }
    }

    public class Sprite : Object { }

    public class MeshFilter : Component { }

    public enum LightType { Spot, Directional, Point }

    public class Light : Behaviour
    {
        public LightType type;
    }

    public enum ShadowQuality { Disable, HardOnly, All }

    public static class QualitySettings
    {
        public static ShadowQuality shadows = ShadowQuality.All;
    }
}
