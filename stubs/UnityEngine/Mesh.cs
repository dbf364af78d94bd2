// Stand-in of the Unity engine: Mesh and MeshFilter, holding vertex data.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Color[] colors = new Color[0];
    }

    public sealed class MeshFilter : Component
    {
        Mesh meshValue;

        public Mesh mesh
        {
            get
            {
                if (meshValue == null) meshValue = new Mesh();
                return meshValue;
            }
            set { meshValue = value; }
        }
    }
}
