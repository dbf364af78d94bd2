using UnityEngine;

/// <summary>
/// Scrolls the renderer's material texture offset, but only while some camera can see the object.
/// </summary>
public class UvTexture : MonoBehaviour
{
    Material myMat;
    bool visible;
    public float scrollSpeed_X = 0.5f;
    public float scrollSpeed_Y = 0.5f;

    // Use this for initialization
    void Start()
    {
        if (GetComponent<Renderer>())
        {
            myMat = GetComponent<Renderer>().material;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (visible)
        {
            // Both axes are scaled by frame time; X is negated.
            ScrollUv(-scrollSpeed_X*Time.deltaTime, scrollSpeed_Y*Time.deltaTime);
        }
    }

    void OnBecameVisible()
    {
        visible = true;
    }

    void OnBecameInvisible()
    {
        visible = false;
    }

    public void ScrollUv(float valueX, float valueY)
    {
        if (visible)
        {
            float changeValueX = myMat.mainTextureOffset.x + valueX;
            float changeValueY = myMat.mainTextureOffset.y + valueY;
            myMat.mainTextureOffset = new Vector2(changeValueX, changeValueY);
        }
    }
}
