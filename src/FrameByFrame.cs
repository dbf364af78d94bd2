/*
 * Cycles the sprite through pics every framepertime seconds. The index moves forward before it is
 * drawn, so pics[0] first appears only after a wrap.
 */
using UnityEngine;

public class FrameByFrame : MonoBehaviour
{
	private SpriteRenderer renderer;

	public float framepertime = 0.1f;

	private float timeCounting;

	private int curFrame;

	public Sprite[] pics;

	private void Start()
	{
		renderer = GetComponent<SpriteRenderer>();
	}

	private void Update()
	{
		timeCounting += Time.deltaTime;
		if (timeCounting >= framepertime)
		{
			curFrame++;
			if (curFrame >= pics.Length)
			{
				curFrame = 0;
			}
			renderer.sprite = pics[curFrame];
			timeCounting = 0f;
		}
	}
}
