/*
 * Places four balloons at the four poses in random order without repeats, each shifted up or down
 * by up to one unit. Both arrays need at least four entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class FourBalloons : MonoBehaviour
{
	public GameObject[] balloons;

	public Transform[] poses;

	private List<int> randpos = new List<int>();

	private void Start()
	{
		for (int i = 0; i < 4; i++)
		{
			randpos.Add(i);
		}
		for (int j = 0; j < 4; j++)
		{
			int index = Random.Range(0, randpos.Count);
			balloons[j].transform.position = new Vector2(poses[randpos[index]].position.x, poses[randpos[index]].position.y + Random.Range(-1f, 1f));
			randpos.RemoveAt(index);
		}
	}
}
