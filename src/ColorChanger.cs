/*
 * Each frame, tints every vertex of this object's mesh one shared color whose red, green and blue
 * channels pulse as absolute sines at different speeds, offset by the object's distance from the
 * origin.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour
{
    private Mesh mesh;
    private Color[] meshColors;

    private void Start()
    {
        mesh = GetComponent<MeshFilter>().mesh;
        // One color slot per vertex, filled with the same color each frame.
        meshColors = new Color[mesh.vertices.Length];
    }

    private void Update()
    {
        //phase based on this objects distance from (0,0,0)
        float phaseShift = transform.position.magnitude / 3;

        float r = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad + phaseShift));
        float g = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad * 0.45f + phaseShift));
        float b = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad * 1.2f + phaseShift));

        Color meshColor = new Color(r, g, b);

        for (int i = 0; i < meshColors.Length; i++)
        {
            meshColors[i] = meshColor;
        }

        mesh.colors = meshColors;
    }
}
