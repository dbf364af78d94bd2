/*
 * Each frame, colors every mesh vertex on its own, offsetting the same three pulsing sine channels
 * by that vertex's distance from the mesh origin, so color bands ripple outward across the mesh.
 */
using UnityEngine;

public class ColorChangerVertex : MonoBehaviour
{
    private Mesh mesh;
    private Color[] meshColors;

    private void Start()
    {
        mesh = GetComponent<MeshFilter>().mesh;
        meshColors = new Color[mesh.vertices.Length];
    }

    private void Update()
    {
        //color based on vertex distance from (0,0,0)
        for (int i = 0; i < meshColors.Length; i++)
        {
            // Vertex positions are mesh-local, so the pattern stays fixed to the object wherever
            // it moves.
            float phaseShift = mesh.vertices[i].magnitude;

            float r = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad + phaseShift));
            float g = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad * 0.45f + phaseShift));
            float b = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad * 1.2f + phaseShift));

            Color meshColor = new Color(r, g, b);

            meshColors[i] = meshColor;
        }

        mesh.colors = meshColors;
    }
}
