/*
 * Hides itself at Start. Each later enable restarts its audio and hides the object again after
 * time seconds.
 */
using UnityEngine;
using System.Collections;

public class WaitHiding : MonoBehaviour
{
    public float time = 3f;
    public int lastInitCount = -1;
    // Use this for initialization
    void Start()
    {
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        StartCoroutine(waitHide());
    }

    IEnumerator waitHide()
    {
        audio.Stop();
        audio.Play();
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
