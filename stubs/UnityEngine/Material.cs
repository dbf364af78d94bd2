// Stand-in of the Unity engine: Material, holding the values set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Vector2 mainTextureOffset;

        /// <summary>
        /// Both constructors are internal, so scripts can't build a material with new here as they
        /// can in Unity, whose public constructors take a shader or a material; this stub holds no
        /// shader.
        /// </summary>
        internal Material()
        {
        }

        internal Material(Material source)
        {
            name = source.name + " (Instance)";
            floats = new Dictionary<string, float>(source.floats);
            colors = new Dictionary<string, Color>(source.colors);
            mainTextureOffset = source.mainTextureOffset;
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetFloat(string propertyName, float value)
        {
            floats[propertyName] = value;
        }

        public float GetFloat(string propertyName)
        {
            float value;
            floats.TryGetValue(propertyName, out value);
            return value;
        }

        public void SetColor(string propertyName, Color value)
        {
            colors[propertyName] = value;
        }

        Color GetColor(string propertyName)
        {
            Color value;
            if (!colors.TryGetValue(propertyName, out value)) value = new Color(1f, 1f, 1f, 1f);
            return value;
        }
    }
}
