/*
 * Shows a door only outside the fight modes. A monster entering it dies with GOINSIDE.
 * changeGoldendoor swaps the door sprite and turns on fxPika.
 */
using UnityEngine;

public class FrontDoor : MonoBehaviour
{
	private SpriteRenderer spriterenderer;

	public Sprite goldendoor;

	public GameObject fxPika;

	private void Start()
	{
		spriterenderer = GetComponent<SpriteRenderer>();
		if (GameManager.gamemode == GameMode.LOCALFLGHT || GameManager.gamemode == GameMode.AIFLGHT)
		{
			base.transform.gameObject.SetActive(value: false);
		}
		else
		{
			base.transform.gameObject.SetActive(value: true);
		}
	}

	public void changeGoldendoor()
	{
		// The renderer is fetched here as well, so the swap works even if it is called before
		// Start has run.
		if (spriterenderer == null)
		{
			spriterenderer = GetComponent<SpriteRenderer>();
		}
		spriterenderer.sprite = goldendoor;
		fxPika.SetActive(value: true);
	}

	private void OnTriggerEnter2D(Collider2D c)
	{
		// The component check skips Monster-tagged objects that have no MonsterFather.
		if (c.tag == "Monster" && (bool)c.GetComponent<MonsterFather>())
		{
			c.GetComponent<MonsterFather>().Dead(DeadType.GOINSIDE);
		}
	}
}
