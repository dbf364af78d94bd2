/*
 * Runs an energy or bomb pickup that drifts across the screen until a player touches it, or until
 * 3 seconds pass in modes other than the two-player and fight modes. Shoot then either explodes a
 * bomb or sends an energy item flying to that player's special slot, where it waits as a special
 * weapon. Touching a player there destroys it and restarts GameControl's ShowTime coroutine. It
 * shares state with EnergyPig through the pig's energy field and its MoveToEnergy and GetBack
 * calls.
 */
using UnityEngine;

public class Energy : MonoBehaviour
{
	public GameControl gamecontrol;

	public FlyItemType type;

	private Vector2 targetPos;

	public FlyItem info;

	public float speedX;

	public float speedy;

	public GameObject effect;

	private JoyControl controller;

	public bool fly;

	private float timeCouting;

	public bool specialweapon;

	private GameObject specialB;

	private EnergyPig energpig;

	private bool shootalready;

	private void Start()
	{
		gamecontrol = GameObject.FindWithTag("GameControl").GetComponent<GameControl>();
		info = Global.foodielocation.getflyitem(1);
		// Both speeds are non-negative (0 to 0.6), so the drift heads right and up, or stays still
		// on an axis that rolls 0.
		speedX = Random.Range(0f, 0.6f);
		speedy = Random.Range(0f, 0.6f);
		if ((bool)GameObject.FindWithTag("EnergyPig"))
		{
			energpig = GameObject.FindWithTag("EnergyPig").GetComponent<EnergyPig>();
		}
		if ((bool)energpig)
		{
			energpig.MoveToEnergy();
		}
	}

	private void LoadCurrentSpecial(GameObject taget)
	{
		// Destroy only takes effect at the end of the frame, so the coroutine restart below still
		// runs.
		Object.Destroy(base.gameObject);
		if ((bool)gamecontrol)
		{
			gamecontrol.StopAllCoroutines();
			gamecontrol.StartCoroutine(gamecontrol.ShowTime());
		}
	}

	private void Update()
	{
		if (fly)
		{
			// Each frame this covers a share of the remaining gap (about 8% at 60 fps), so the
			// item slows near the slot; the 0.2 distance check ends the flight.
			base.transform.position = Vector2.Lerp(base.transform.position, targetPos, 5f * Time.deltaTime);
			if (Vector2.Distance(base.transform.position, targetPos) < 0.2f)
			{
				fly = false;
				specialweapon = true;
				base.transform.rotation = Quaternion.Euler(0f, 0f, 25f);
				if (GameManager.gamemode == GameMode.STORY && PlayerPrefs.GetInt("Lead3", 0) == 0 && (bool)GameObject.FindWithTag("UIControl"))
				{
					PlayerPrefs.SetInt("Lead3", 1);
				}
			}
		}
		else if (!specialweapon)
		{
			// Speed is scaled by 7, so speedX 0.5 moves 3.5 units per second.
			base.transform.position += new Vector3(speedX, speedy) * Time.deltaTime * 7f;
			timeCouting += Time.deltaTime;
			if (timeCouting >= 3f && GameManager.gamemode != GameMode.INFINITE2P && GameManager.gamemode != GameMode.AIFLGHT && GameManager.gamemode != GameMode.LOCALFLGHT)
			{
				// This runs every frame after 3 seconds, but shootalready makes every call after
				// the first return at once.
				Shoot(JoyControl.P1);
			}
		}
	}

	public void Shoot(JoyControl control)
	{
		if (shootalready)
		{
			return;
		}
		// Shoot acts only once per object, whether it is triggered by touch or by the timer.
		shootalready = true;
		controller = control;
		switch (controller)
		{
		case JoyControl.P1:
			targetPos = GameObject.FindWithTag("SpecialPosP1").transform.position;
			break;
		case JoyControl.P2:
			targetPos = GameObject.FindWithTag("SpecialPosP2").transform.position;
			break;
		}
		switch (type)
		{
		case FlyItemType.ENERGY:
			EffectManager.initPref(EffectEnum.E_Pickitem, GameManager.WorldToUI(base.transform.position));
			if ((bool)effect)
			{
				effect.SetActive(true);
			}
			fly = true;
			break;
		case FlyItemType.BOOM:
			GameManager.Boom(base.transform.position, 3.4f, 20, control);
			Object.Destroy(base.gameObject);
			break;
		}
		if (!energpig)
		{
			return;
		}
		// The flag marks whether the shooter is on the pig's side: P1 outside AI fights, and in AI
		// fights P2 or P1 depending on pvpChangeStance.
		bool flag = false;
		if (GameManager.gamemode != GameMode.AIFLGHT)
		{
			if (controller == JoyControl.P1)
			{
				flag = true;
			}
		}
		else if (GameManager.pvpChangeStance)
		{
			if (controller == JoyControl.P2)
			{
				flag = true;
			}
		}
		else if (controller == JoyControl.P1)
		{
			flag = true;
		}
		if (flag)
		{
			// The pig holds one energy; a second one on its side is removed, and the first is
			// parented to the pig when it arrives.
			if (energpig.energy != null)
			{
				Object.Destroy(base.gameObject);
			}
			else
			{
				energpig.energy = this;
			}
		}
	}

	private System.Collections.IEnumerator waitFly(float time)
	{
		yield return new WaitForSeconds(time);
		fly = true;
	}

	public void OnTriggerEnter2D(Collider2D c)
	{
		// Once parked, contact with another energy that is parked or flying removes this one, so
		// at most one stays in the slot.
		if (specialweapon)
		{
			switch (c.tag)
			{
			case "Player":
				controller = JoyControl.P1;
				LoadCurrentSpecial(c.gameObject);
				// The pig is sent back only when the player on its side collects, which matches
				// the choice made in Shoot.
				if (!GameManager.pvpChangeStance && (bool)energpig)
				{
					energpig.GetBack();
				}
				break;
			case "Player2P":
				controller = JoyControl.P2;
				LoadCurrentSpecial(c.gameObject);
				if (GameManager.pvpChangeStance && (bool)energpig)
				{
					energpig.GetBack();
				}
				break;
			case "Energy":
			{
				Energy component = c.GetComponent<Energy>();
				if (component.specialweapon || component.fly)
				{
					Object.Destroy(base.gameObject);
				}
				break;
			}
			}
		}
		else
		{
			switch (c.tag)
			{
			case "Player":
				Shoot(JoyControl.P1);
				break;
			case "Player2P":
				Shoot(JoyControl.P2);
				break;
			}
		}
	}
}
