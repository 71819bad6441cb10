// Stand-in for Unity's Material (UnityEngine): a shader and named colours; color is the "_Color" one.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader;

        Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        // The renderer that made this copy on reading Renderer.material, if any.
        internal Renderer m_Owner;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : string.Empty;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name ?? string.Empty;
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
        }

        public Color color
        {
            get
            {
                Color c;
                return m_Colors.TryGetValue("_Color", out c) ? c : Color.white;
            }
            set { m_Colors["_Color"] = value; }
        }

        public void SetColor(string propertyName, Color value)
        {
            m_Colors[propertyName] = value;
        }
    }
}
