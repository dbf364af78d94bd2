/*
 * Drives a player projectile through its whole life, switching behaviour on the WeaponType in wt.
 * Awake and OnEnable prepare its visuals, and Start finds the GameControl pool and runs one-time
 * launches for a few types. Update then moves a fired projectile each frame; an unfired one either
 * follows shootPos while held or waits for a touch that calls takeSpecial. OnTriggerEnter2D
 * applies damage, critical hits and knockback to whatever the projectile touches. destroySelf is
 * the shared exit: it returns pooled instances to gamecontrol.pool and resets their timer and
 * mirroring, and destroys the others.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ThinksquirrelSoftware.Utilities;

public class WeaponInit : MonoBehaviour
{
	private GameControl gamecontrol;
	public int attID;
	public WeaponType wt;
	private float nowspeed;
	/// <summary>
	/// A percentage compared against Random.Range(0f, 100f) on every trigger hit; a critical
	/// multiplies att by 1.5, so att 10 with crital 30 deals GameManager.Round(15f) about 30% of
	/// the time, and 100 or more always crits.
	/// </summary>
	public float crital;//暴击的几率,需要自行赋值
	public int att;
	public bool canShoot = false;
	public bool useGravity;
	public bool beTaken = false;
	public Transform shootPos;
	public bool castleBullet = false;
	private float fNeed;//做一个累加控制的东西
	/// <summary>
	/// Advances only while canShoot. It is the lifetime for the rain types, the spawn interval for
	/// BOOMERANG and the speed clock for BOOMERANGRETURN, and destroySelf sets it back to zero.
	/// </summary>
	public float timeCounting;
	/// <summary>
	/// Child projectiles that THREEBOW and SUPERBULLET01 release as independent shots, copying att
	/// and controller before the parent removes itself.
	/// </summary>
	public WeaponInit[] smallweapons;
	public JoyControl controller = JoyControl.P1;
	/// <summary>
	/// Toggled by every ChangeDirecition call, so it is true after an odd number of calls.
	/// destroySelf calls ChangeDirecition once more to undo it, and it also selects the mirrored
	/// boomerang path and the WaterStorm2 prefab.
	/// </summary>
	private bool changeDir2p = false;
	/// <summary>
	/// The monster a TRACE shot homes on; while null the shot flies straight along direction.
	/// </summary>
	private MonsterFather mf;
	public AppointTarget appointtarget;

	public GameObject fireEffect;
	/// <summary>
	/// When true, hits that would otherwise remove the projectile leave it alive, so it pierces;
	/// FireBalloon sets it.
	/// </summary>
	public bool passAtt = false;
	public bool haveChangeDir = false;
	public Vector3 direction = Vector3.left;
	public Vector3 rotateVec = Vector3.zero;
	/// <summary>
	/// Units per second for moving types, doubled for the straight types; FIRERAIN, STAR and
	/// SNOWRAIN read it as a lifetime in seconds instead.
	/// </summary>
	public float speed = 4f;
	public MoveDirection dir = MoveDirection.LEFT;

	public int shakeNum = 1;

	void Awake()
	{
		// THREEBOW keeps its sub-projectiles inactive until Update releases them; BOOMERANG hides
		// its own sprite renderer.
		switch (wt)
		{
			case WeaponType.THREEBOW:
				for (int i = 0; i < smallweapons.Length; i++)
				{
					smallweapons[i].gameObject.SetActive(false);
				}
				break;
			case WeaponType.BOOMERANG:
				gameObject.GetComponent<SpriteRenderer>().enabled = false;
				break;
		}
	}

	void OnEnable()
	{
		// Runs on first activation and on every respawn from the pool, so the STAR trail "liu",
		// which destroySelf stops, is restarted here.
		switch (wt)
		{
			case WeaponType.STAR:
				if (transform.FindChild("liu"))
				{
					Transform liu = transform.FindChild("liu");
					liu.gameObject.SetActive(true);
					liu.GetComponent<ParticleSystem>().Play();
				}
				break;
		}
		// Only the first TweenScale found in the children is rewound, while every TweenAlpha is
		// rewound and replayed.
		TweenScale scaleTween = transform.GetComponentInChildren<TweenScale>();
		if (scaleTween)
		{
			scaleTween.ResetToBeginning();
			scaleTween.PlayForward();
		}
		TweenAlpha[] alphaTween = transform.GetComponentsInChildren<TweenAlpha>();
		if (alphaTween.Length > 0)
		{
			foreach (TweenAlpha tw in alphaTween)
			{
				tw.ResetToBeginning();
				tw.PlayForward();
			}
		}
	}

	public void ChangeDirecition()
	{
		// Negating the x scale and direction.x mirrors the shot; a second call restores both,
		// which destroySelf relies on.
		transform.localScale = new Vector3(transform.localScale.x * -1f, transform.localScale.y, transform.localScale.z);
		direction = new Vector3(direction.x * -1f, direction.y);
		changeDir2p = !changeDir2p;
		switch (wt)
		{
			case WeaponType.SUPERBULLET01:
			case WeaponType.THREEBOW:
				for (int i = 0; i < smallweapons.Length; i++)
				{
					// Only the sub-projectiles' direction is flipped, so they head to the mirrored
					// side once Update releases them.
					smallweapons[i].direction = new Vector3(smallweapons[i].direction.x * -1f, smallweapons[i].direction.y);
				}
				break;
			case WeaponType.BOOMERANG:
			case WeaponType.BOOMERANGRETURN:
				// In Update's mirrored branch RIGHT is the outbound phase, so this starts the
				// boomerang heading away toward x 12.
				dir = MoveDirection.RIGHT;
				break;
			case WeaponType.WATER:
				transform.rotation = Quaternion.Euler(0, 90, 0);
				break;
			case WeaponType.FIRERAIN:
			case WeaponType.STAR:
			case WeaponType.SNOWRAIN:
				// The extra 180° z turn and a second x-scale negation cancel the negation made
				// above, so these types are mirrored by rotation alone.
				transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z + 180);
				transform.localScale = new Vector3(transform.localScale.x * -1f, transform.localScale.y, transform.localScale.z);
				break;
			case WeaponType.RPG:
				transform.rotation = Quaternion.Euler(transform.rotation.x, 90f, transform.rotation.z);
				break;
		}
	}

	void Start()
	{
		// Without a GameControl object, gamecontrol stays null and destroySelf always falls back
		// to Destroy.
		if (GameObject.FindWithTag("GameControl"))
		{
			gamecontrol = GameObject.FindWithTag("GameControl").GetComponent<GameControl>();
		}
		// Start runs once per instance, so a pooled shot that is respawned does not repeat these
		// launches.
		if (canShoot)
		{ //查找跟踪的武器，找到直接跟踪，找不到就瞎跟。
			switch (wt)
			{
				case WeaponType.SUPERBULLET01:
					// Each child gets att, controller and attID and is detached, so it survives
					// the Destroy of this carrier below.
					for (int i = 0; i < smallweapons.Length; i++)
					{
						smallweapons[i].canShoot = true;
						smallweapons[i].att = att;
						smallweapons[i].controller = controller;
						smallweapons[i].transform.parent = null;
						smallweapons[i].attID = attID;
					}
					Destroy(gameObject);
					break;
				case WeaponType.TRACE:
					mf = GameManager.getmonsterTrace();
					if (mf == null)
					{
						// With no target, x and y are each drawn from [-1, 1] and normalized,
						// giving a random unit heading.
						direction = new Vector3(Random.Range(-1f, 1), Random.Range(-1f, 1)).normalized;
					}
					break;
				case WeaponType.THUNDERATTACK:
					// THUNDERATTACK loses its collider after 0.1 s, so it can only hit during that
					// window.
					StartCoroutine(waitDestroyCollider());
					break;
			}
		}
	}

	void Update()
	{
		// This bound applies to every type and state, including the returning boomerang, which
		// ignores OnBecameInvisible.
		if (transform.position.x > 40 || transform.position.x < -40)
		{
			destroySelf();
		}
		// Pressing K plays the critical-hit shake and effect at the projectile.
		if (Input.GetKeyDown(KeyCode.K))
		{
			critalEffect();
		}
		if (canShoot)
		{//整个游戏里最难看的控制
			timeCounting += Time.deltaTime;//计时器
			switch (wt)
			{
				case WeaponType.TRACE:
					if (mf != null)
					{
						// When the target has died the shot picks a new target and then removes
						// itself; the break leaves the type switch.
						if (mf.hp <= 0)
						{
							mf = GameManager.getmonsterTrace();
							//后面的子弹全部销毁掉
							Destroy(gameObject);
							break;
						}

						// The shot aims at a point one unit above the monster's pivot and re-aims
						// every frame, moving speed units per second.
						Vector3 move = (mf.transform.position + new Vector3(0, 1) - transform.position).normalized;//把方向换掉
						transform.position += move * speed * Time.deltaTime;

						if (transform.FindChild("t") != null)
						{
							// Child "t" marks the nose; the result of GameManager.Angle is scaled
							// by 180/π to degrees, and the shot turns half of that gap each frame.
							float angle = GameManager.Angle(move, (transform.FindChild("t").position - transform.position).normalized) * 180.0f / Mathf.PI;
							transform.Rotate(0f, 0f, -angle * 0.5f);
						}
					}
					else
					{
						transform.position += direction * speed * Time.deltaTime;
					}
					break;
				case WeaponType.NOMRAL:
				case WeaponType.BOWPATH:
				case WeaponType.GUN02:
				case WeaponType.WATER:
				case WeaponType.BLACKHOLE:
					// Straight types move at twice speed, so speed 4 heading left covers 8 units
					// per second, and they are removed once past x -5.
					transform.Rotate(rotateVec * Time.deltaTime * speed);
					transform.position += speed * direction * Time.deltaTime * 2;
					if (transform.position.x < -5)
					{
						destroySelf();
					}
					break;
				case WeaponType.FIRERAIN:
				case WeaponType.STAR:
				case WeaponType.SNOWRAIN:
					// The timer gets a second deltaTime here, so it runs at double rate: speed 4
					// removes the shot after about 2 seconds of flight.
					timeCounting += Time.deltaTime;
					if (timeCounting > speed)
					{
						destroySelf();
					}
					break;
				case WeaponType.SPECIAL1:
					// useGravity acts as a one-shot latch: SPECIAL1 pushes with direction*speed on
					// the first frame it is true, then clears it.
					if (useGravity)
					{
						rigidbody2D.AddForce(direction * speed);
						useGravity = false;
					}
					break;
				case WeaponType.SPECIAL2:
					if (!useGravity)
					{
						// SPECIAL2 pushes once with the unscaled direction while the latch is
						// false, then sets it.
						rigidbody2D.AddForce(direction);
						useGravity = true;
					}
					break;
				case WeaponType.BOOMERANG:
					transform.position += speed * direction * Time.deltaTime * 2;
					// The spin is 8 degrees per frame, not per second, so it depends on frame
					// rate.
					transform.Rotate(Vector3.forward * 8);
					if (transform.position.x < -9)
					{
						Destroy(gameObject);
					}
					//每0.1s发射少子弹
					if (timeCounting > 0.1f)
					{
						// Every 0.1 s a TraceBow prefab is spawned; the int overload of
						// Random.Range excludes 5, so the suffix is 1 to 4.
						GameObject thebullet = Instantiate(Resources.Load("Prefabs/Bullet/TraceBow0" + Random.Range(1, 5)) as GameObject, transform.position, new Quaternion()) as GameObject;
						thebullet.GetComponent<WeaponInit>().controller = controller;
						timeCounting = 0;
					}
					break;
				case WeaponType.BOOMERANGRETURN:
					if (GetComponent<SpriteRenderer>())
					{
						GetComponent<SpriteRenderer>().enabled = true;
					}
					if (!changeDir2p)
					{
						// Unmirrored path: outbound LEFT slows toward x -3.5 at its own height
						// with nowspeed = speed - 17t; with speed 10 that is 3.2 after 0.4 s and
						// reaches 1 near 0.53 s.
						switch (dir)
						{
							case MoveDirection.LEFT:
								direction = (new Vector3(-3.5f, transform.position.y) - transform.position).normalized;
								nowspeed = speed - timeCounting * 17f;
								transform.position += direction * nowspeed * Time.deltaTime;
								//回头的条件。
								if (transform.position.x < -2.45 || nowspeed <= 1)
								{
									direction = new Vector2(-0.5f, transform.position.y);
									// Turning resets the timer, so the return accelerates from 1
									// as nowspeed = 1 + 13t, for example 7.5 after 0.5 s.
									dir = MoveDirection.RIGHT;
									timeCounting = 0f;
									nowspeed = 1f;
								}
								break;
							case MoveDirection.RIGHT:
								nowspeed = 1f + timeCounting * 13f;
								Vector3 h;
								if (controller == JoyControl.P2)
								{
									// The return homes on the owning player's current position,
									// using playerObj2p for P2.
									direction = (GameManager.playerObj2p.transform.position - transform.position).normalized;
									h = GameManager.playerObj2p.transform.position;
								}
								else
								{
									direction = (GameManager.playerObj.transform.position - transform.position).normalized;
									h = GameManager.playerObj.transform.position;
								}
								transform.position += direction * nowspeed * Time.deltaTime;
								// Once past x 10.5 the shot snaps onto the player position h
								// instead of being removed.
								if (transform.position.x > 10.5f)
								{
									transform.position = h;
								}
								break;
						}
					}
					else
					{
						// Mirrored path: outbound RIGHT aims at x 12 and turns at x above 11 or
						// when nowspeed drops to 1, then homes back on the player.
						switch (dir)
						{
							case MoveDirection.RIGHT:
								direction = (new Vector3(12f, transform.position.y) - transform.position).normalized;
								nowspeed = speed - timeCounting * 17f;
								transform.position += direction * nowspeed * Time.deltaTime;
								//回头的条件。
								if (transform.position.x > 11f || nowspeed <= 1f)
								{
									direction = new Vector2(0.5f, transform.position.y);
									dir = MoveDirection.LEFT;
									timeCounting = 0f;
								}
								break;
							case MoveDirection.LEFT:
								Vector3 h;
								if (controller == JoyControl.P2)
								{
									direction = (GameManager.playerObj2p.transform.position - transform.position).normalized;
									h = GameManager.playerObj2p.transform.position;
								}
								else
								{
									direction = (GameManager.playerObj.transform.position - transform.position).normalized;
									h = GameManager.playerObj.transform.position;
								}
								nowspeed = 1f + timeCounting * 13f;
								transform.position += direction * nowspeed * Time.deltaTime;
								// Once the mirrored return passes x 0.2 it snaps onto the player
								// position.
								if (transform.position.x < 0.2f)
								{
									transform.position = h;
								}
								break;
						}
					}
					break;
				case WeaponType.THREEBOW:
					// On its first firing frame THREEBOW activates, arms and detaches each
					// sub-projectile, then destroys itself.
					for (int i = 0; i < smallweapons.Length; i++)
					{
						smallweapons[i].gameObject.SetActive(true);
						smallweapons[i].canShoot = true;
						smallweapons[i].controller = controller;
						smallweapons[i].att = att;
						smallweapons[i].transform.parent = null;
						smallweapons[i].controller = controller;
					}
					Destroy(gameObject);
					break;
				case WeaponType.BIGBLACKHOLE:
					// Triggers GameManager.VortexBig at (5, 0) for this owner, then the carrier
					// removes itself.
					GameManager.VortexBig(new Vector2(5f, 0), controller);
					Destroy(gameObject);
					break;
				case WeaponType.RPG:
					transform.Rotate(rotateVec * Time.deltaTime * speed);
					transform.position += speed * direction * Time.deltaTime * 2;
					if (transform.position.x < -5)
					{
						destroySelf();
					}
					break;
				case WeaponType.SUPERWATER:
					// Spawns one WaterStorm at shootPos, or WaterStorm2 when mirrored; the P1 and
					// P2 branches are identical, and any other controller value spawns nothing.
					GameObject WaterHeart = Resources.Load("Prefabs/Bullet/WaterStorm") as GameObject;
					if (changeDir2p)
					{
						WaterHeart = Resources.Load("Prefabs/Bullet/WaterStorm2") as GameObject;
					}
					switch (controller)
					{
						case JoyControl.P1:
							GameObject WaterHeartobj = Instantiate(WaterHeart, shootPos.position, WaterHeart.transform.rotation) as GameObject;
							WaterHeartobj.GetComponent<WeaponInit>().controller = controller;
							break;
						case JoyControl.P2:
							WaterHeartobj = Instantiate(WaterHeart, shootPos.position, WaterHeart.transform.rotation) as GameObject;
							WaterHeartobj.GetComponent<WeaponInit>().controller = controller;
							break;
					}
					Destroy(gameObject);
					break;
				case WeaponType.WATERSTORM:
					// WATERSTORM spins 70 degrees per second clockwise around z for as long as it
					// lives.
					transform.localEulerAngles = new Vector3(0f, 0f, transform.localEulerAngles.z - Time.deltaTime * 70);
					break;
			}
		}
		else if (beTaken)
		{
			//是否被剑拿走了，拿走了的话就移动位置就好了~
			if (GameManager.gameproduce != GameProduce.OVER)
			{
				// While held, the shot copies shootPos every frame; once the game is OVER it is
				// made non-kinematic, so physics takes over.
				if (shootPos)
				{
					transform.position = shootPos.position;
				}
			}
			else
			{
				rigidbody2D.isKinematic = false;
				useGravity = false;
			}
		}
		else
		{
			//我他妈仅仅想要它来触摸反应，所以我又改回来了……
			switch (wt)
			{
				case WeaponType.NOMRAL:
				case WeaponType.SPECIAL1:
				case WeaponType.BOOMERANG:
				case WeaponType.SUPERGUN01:
				case WeaponType.SUPERGUN02:
				case WeaponType.SUPERGUN03:
				case WeaponType.THREEBOW:
					// An unfired pickup reacts to any touch whose 3D ray hits a collider named
					// checkweaponCollision; the break stops the loop after the first match.
					for (int i = 0; i < Input.touches.Length; i++)
					{
						Ray ray = Camera.main.ScreenPointToRay(Input.touches[i].position);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit))
						{
							if (hit.transform.name == "checkweaponCollision")//进了碰撞盒里，开始进行处理
							{
								takeSpecial();
								break;
							}
						}
					}
					break;
			}
		}
	}

	/// <summary>
	/// For the listed types attup sets att to 100, and all of them except BOOMERANGRETURN become
	/// piercing. NOMRAL doubles its scale on every call, and fireEffect is shown for any type.
	/// </summary>
	public void FireBalloon(bool attup)
	{//如果火气球，那么直接爆炸……
		switch (wt)
		{
			case WeaponType.NOMRAL:
				if (attup)
				{
					att = 100;
				}
				passAtt = true;
				transform.localScale *= 2;
				break;
			case WeaponType.WATER:
				if (attup)
				{
					att = 100;
				}
				passAtt = true;
				break;
			case WeaponType.BLACKHOLE:
				if (attup)
				{
					att = 100;
				}
				passAtt = true;
				break;
			case WeaponType.STAR:
				if (attup)
				{
					att = 100;
				}
				passAtt = true;
				break;
			case WeaponType.BOOMERANGRETURN:
				if (attup)
				{
					att = 100;
				}
				break;
		}
		if (fireEffect)
		{
			fireEffect.SetActive(true);
		}
	}

	/// <summary>
	/// Fires 10 TraceBow shots from shootPos, 0.3 s apart (2.7 s from first to last), then removes
	/// the carrier.
	/// </summary>
	IEnumerator traceBullet()
	{
		GameObject thebullet = Resources.Load("Prefabs/Bullet/TraceBow") as GameObject;
		for (int i = 0; i < 10; i++)
		{
			GameObject init = Instantiate(thebullet, shootPos.position, thebullet.transform.rotation) as GameObject;
			init.GetComponent<WeaponInit>().controller = controller;
			yield return new WaitForSeconds(0.3f);
		}
		Destroy(gameObject);
	}

	public void takeSpecial()
	{
		// Defaults to player one's Shoot; controller then selects the owning player's component.
		Shoot shoot = GameManager.playerObj.GetComponent<Shoot>();
		switch (controller)
		{
			case JoyControl.P1:
				shoot = GameManager.playerObj.GetComponent<Shoot>();
				break;
			case JoyControl.P2:
				shoot = GameManager.playerObj2p.GetComponent<Shoot>();
				break;
		}
		switch (wt)
		{
			case WeaponType.SPECIAL1:
			case WeaponType.BOOMERANG:
			case WeaponType.BOWPATH:
			case WeaponType.BIGBLACKHOLE:
			case WeaponType.FIRERAIN:
			case WeaponType.SUPERWATER:
			case WeaponType.SNOWRAIN:
			case WeaponType.THREEBOW:
				// Pickup types turn their collider into a trigger, if they have one, so they stop
				// colliding physically.
				if (collider2D)
				{
					collider2D.isTrigger = true;
				}
				break;
			case WeaponType.SUPERGUN01:
				// Super-gun pickups hand a bullet name, 5 and a sprite name to the owner's
				// ChangeBullet and then remove themselves.
				shoot.ChangeBullet("SuperBullet01", 5, "");
				Destroy(gameObject);
				break;
			case WeaponType.SUPERGUN02:
				shoot.ChangeBullet("SuperBullet02", 5, "weapon_gun03");
				Destroy(gameObject);
				break;
			case WeaponType.SUPERGUN03:
				shoot.ChangeBullet("SuperBullet03", 5, "");
				Destroy(gameObject);
				break;
		}
	}

	void OnBecameVisible()
	{
	}

	/// <summary>
	/// Every type except the returning boomerang is removed as soon as it leaves the view,
	/// going back to the pool when it came from there.
	/// </summary>
	void OnBecameInvisible()
	{
		if (wt != WeaponType.BOOMERANGRETURN)
		{
			destroySelf();
		}
	}

	void critalEffect()
	{
		// Camera shake plus an E_Bam effect at the UI point one unit right of the projectile; the
		// overload below places the effect at a given world position.
		CameraShake.Shake(shakeNum, new Vector3(0.6f, 0.7f, 0f), Vector3.zero, 0.05f, 35, 0.2f, 0, true);
		EffectManager.initPref(EffectEnum.E_Bam, GameManager.WorldToUI(transform.position + Vector3.right));
	}

	void critalEffect(Vector2 pos)
	{
		CameraShake.Shake(shakeNum, new Vector3(0.6f, 0.7f, 0f), Vector3.zero, 0.05f, 35, 0.2f, 0, true);
		EffectManager.initPref(EffectEnum.E_Bam, GameManager.WorldToUI(pos));
	}

	void pushMonster(Transform monster, float strenth, bool singerdir)
	{
		// Velocity is zeroed first, then the force points left when the monster is at or left of
		// the shot, or when singerdir is set. Callers here pass _strenth 0, so the net effect is
		// stopping the monster.
		monster.rigidbody2D.velocity = Vector2.zero;
		if (monster.position.x <= transform.position.x || singerdir)
		{
			monster.rigidbody2D.AddForce(new Vector2(strenth * -1, 0), ForceMode2D.Force);
		}
		else
		{
			monster.rigidbody2D.AddForce(new Vector2(strenth, 0), ForceMode2D.Force);
		}
	}

	public void destroySelf()
	{
		// SPECIAL2 leaves an E_Firehit effect whichever way it is removed.
		if (wt == WeaponType.SPECIAL2)
		{
			EffectManager.initPref(EffectEnum.E_Firehit, transform.position);
		}
		if (gamecontrol)
		{
			// The pool is used only when the object maps to a pool prefab and is currently
			// spawned; otherwise the object is destroyed outright.
			if (gamecontrol.pool.GetPrefab(gameObject) != null)
			{
				if (gamecontrol.pool.IsSpawned(transform))
				{
					transform.parent = null;
					gamecontrol.pool.Despawn(transform);
					// The timer, the direction flag and any player-two mirroring are reset for
					// reuse. OnEnable restarts the tweens on the next spawn.
					if (changeDir2p)
					{
						ChangeDirecition();
					}
					timeCounting = 0f;
					haveChangeDir = false;
					// The STAR trail is stopped here, and OnEnable turns it back on.
					if (transform.FindChild("liu"))
					{
						Transform liu = transform.FindChild("liu");
						liu.gameObject.SetActive(false);
						liu.GetComponent<ParticleSystem>().Stop();
					}
				}
				else
				{
					Destroy(gameObject);
				}
			}
			else
			{
				Destroy(gameObject);
			}
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D c)
	{
		MonsterFather target;
		//以下代码的目的是：能碰撞就碰撞的，不行的话检查父节点有没有碰撞。
		if (c.GetComponent<MonsterFather>())
		{
			target = c.GetComponent<MonsterFather>();
		}
		else //检查父节点有没有碰撞，因为多数碰撞框都在子节点里布局了。
		{
			Transform _tran = c.transform;
			while (_tran.parent)
			{
				_tran = _tran.parent;
				if (_tran.GetComponent<MonsterFather>())
				{
					break;
				}
			}
			// If no ancestor has one, the root's lookup yields null, so target may be null below.
			target = _tran.GetComponent<MonsterFather>();
		}
		//捏，碰撞玩家死亡trigger
		if (c.tag == "Player" || c.tag == "Player2P")
		{
			switch (wt)
			{
				case WeaponType.NOMRAL:
				case WeaponType.BOOMERANGRETURN:
				case WeaponType.BLACKHOLE:
				case WeaponType.STAR:
				case WeaponType.WATER:
					// && binds tighter than ||: player one is hurt only by P2 shots and player two
					// only by P1 shots.
					if (c.tag == "Player" && controller == JoyControl.P2 || c.tag == "Player2P" && controller == JoyControl.P1)
					{
						c.GetComponent<PlayerAttribute>().LoseHp(0, MonsterWeaponFunction.NONE);
					}
					break;
				case WeaponType.SPECIAL1:
				case WeaponType.BOOMERANG:
				case WeaponType.SUPERGUN01:
				case WeaponType.SUPERGUN02:
				case WeaponType.SUPERGUN03:
				case WeaponType.THREEBOW:
				case WeaponType.BIGBLACKHOLE:
				case WeaponType.SUPERWATER:
				case WeaponType.FIRERAIN:
				case WeaponType.SNOWRAIN:
					// Pickup types touched by either player call takeSpecial, which arms the
					// player chosen by controller, not necessarily the one touching.
					takeSpecial();
					break;
			}
		}
		if (canShoot)
		{
			bool _canPass = true;
			float _strenth = 0;
			int _thatAtt = att;
			bool _isCrital = false;
			// The roll happens once per contact, before the tag is examined.
			if (crital >= Random.Range(0f, 100f))
			{
				_thatAtt = GameManager.Round(_thatAtt * 1.5f);
				_isCrital = true;
			}
			switch (wt)
			{
				case WeaponType.SUPERGUN01:
					break;
				case WeaponType.SUPERBULLET01:
					break;
				case WeaponType.RPG:
					switch (c.tag)
					{
						case "Monster":
						case "Balloon":
						case "BossBody":
							// The RPG explodes through GameManager.Boom with its base att, not the
							// critical value, and then removes itself.
							GameManager.Boom(transform.position, 3, att, controller);
							EffectManager.initPref(EffectEnum.E_Bomb, transform.position);
							destroySelf();
							break;
						case "MonsterWeapon":
						case "MonsterWeaponN":
							MonsterWeapon mw = c.GetComponent<MonsterWeapon>();
							if (mw)
							{
								// MOON weapons never set it off, and attack-ship or hidden weapons
								// are ignored; any other weapon takes 10000 damage. A collider
								// with this tag but no MonsterWeapon still sets it off.
								if (mw.mwt != MonsterWeaponType.MOON)
								{
									if (!mw.attackship && !mw.hiddenweapon)
									{
										mw.LoseHp(10000);
										GameManager.Boom(transform.position, 3, att, controller);
										EffectManager.initPref(EffectEnum.E_Bomb, transform.position);
										destroySelf();
									}
								}
							}
							else
							{
								GameManager.Boom(transform.position, 3, att, controller);
								EffectManager.initPref(EffectEnum.E_Bomb, transform.position);
								destroySelf();
							}
							break;
					}
					break;
				case WeaponType.WATER:
				case WeaponType.NOMRAL:
				case WeaponType.SPECIAL2:
				case WeaponType.TRACE:
					switch (c.tag)
					{
						case "Monster":
							if (target)
							{
								// Only monsters whose path is Move2, JUMP or ARRIVE can be hit;
								// others let the shot pass untouched.
								if (target.path == MovePath.Move2 || target.path == MovePath.JUMP || target.path == MovePath.ARRIVE)
								{
									if (target.monstername == MonsterName.monster_robot01 || target.monstername == MonsterName.monster_ghost01)
									{//碰到无敌怪物,只有miracle的时候才能造成伤害
										// Invincible robot01 or ghost01 monsters only show a hit
										// effect; the break leaves the tag switch, so no damage or
										// knockback follows.
										if (target.invincible)
										{
											target.HitEffect(transform.position);
											if (!passAtt)
											{
												destroySelf();
											}
											break;
										}
									}
									// A true return from LoseHp removes a non-piercing shot, while
									// the owner tag, crit effect and knockback apply regardless of
									// the return value.
									if (target.LoseHp(_thatAtt, transform.position, true, attID, true, this, controller))
									{
										if (!passAtt)
										{
											destroySelf();
										}
									}
									target.joycontrol = controller;
									if (_isCrital)
									{
										critalEffect();
									}
									pushMonster(target.transform, _strenth, false);
								}
							}
							break;
						case "Balloon":
							Balloon ballon = c.GetComponent<Balloon>();
							// Balloons take the base att, so criticals never apply to them.
							if (ballon && ballon.ShootBalloon(att, attID, this, controller))
							{
								if (!passAtt)
								{
									destroySelf();
								}
							}
							break;
						case "MonsterWeaponN":
							// A weapon with a MonsterWeapon component is ignored; without one the
							// shot is removed and E_Firehit plays at its own collider's centre.
							MonsterWeapon monsterWeapon = c.GetComponent<MonsterWeapon>();
							if (monsterWeapon)
							{
							}
							else
							{
								destroySelf();
								EffectManager.initPref(EffectEnum.E_Firehit, collider2D.bounds.center);
							}
							break;
						case "Reward":
							GameReward reward = c.GetComponent<GameReward>();
							reward.Shoot(controller);
							destroySelf();
							break;
						case "Obstacle":
							Obstacle obstacle = c.GetComponent<Obstacle>();
							obstacle.LoseHp(_thatAtt);
							destroySelf();
							if (_isCrital)
							{
								critalEffect();
							}
							break;
						case "Energy":
							Energy energy = c.GetComponent<Energy>();
							// Energy is credited to the owner, but the shot keeps flying.
							energy.Shoot(controller);
							break;
					}
					break;
				case WeaponType.BOOMERANGRETURN:
				case WeaponType.GUN02:
					switch (c.tag)
					{
						// These types never remove themselves on contact, so they pass through
						// everything they hit.
						case "Monster":
							if (target.path == MovePath.Move2 || target.path == MovePath.JUMP || target.path == MovePath.ARRIVE)
							{
								target.LoseHp(_thatAtt, transform.position, false, attID, true, null, controller);
								if (_isCrital)
								{
									critalEffect(c.transform.position);
								}
								target.joycontrol = controller;
								pushMonster(target.transform, _strenth, false);
							}
							break;
						case "Balloon":
							Balloon ballon = c.GetComponent<Balloon>();
							ballon.ShootBalloon(att, attID, this, controller);
							break;
						case "MonsterWeapon":
							MonsterWeapon mw = c.GetComponent<MonsterWeapon>();
							// Only BIRD and BOMB monster weapons can be damaged by these types.
							if (mw.mwt == MonsterWeaponType.BIRD || mw.mwt == MonsterWeaponType.BOMB)
							{
								mw.LoseHp(_thatAtt);
								if (_isCrital)
								{
									critalEffect(c.transform.position);
								}
							}
							break;
						case "Reward":
							GameReward reward = c.GetComponent<GameReward>();
							reward.Shoot(controller);
							break;
						case "Obstacle":
							Obstacle obstacle = c.GetComponent<Obstacle>();
							obstacle.LoseHp(_thatAtt);
							if (_isCrital)
							{
								critalEffect(c.transform.position);
							}
							break;
						case "Energy":
							Energy energy = c.GetComponent<Energy>();
							energy.Shoot(controller);
							break;
					}
					break;
				case WeaponType.FIRERAIN:
				case WeaponType.STAR:
				case WeaponType.SNOWRAIN:
					switch (c.tag)
					{
						case "Monster":
							// Rain types skip JUMP monsters. A piercing shot passes _canPass false
							// to LoseHp, and attID -1 is sent instead of the shot's own.
							if (target.path == MovePath.Move2 || target.path == MovePath.ARRIVE)
							{
								if (passAtt)
								{
									_canPass = false;
								}
								if (target.monstername == MonsterName.monster_robot01 || target.monstername == MonsterName.monster_ghost01)
								{//碰到无敌怪物,只有miracle的时候才能造成伤害
									if (target.invincible)
									{
										target.HitEffect(transform.position);
										if (!passAtt)
										{
											destroySelf();
										}
										break;
									}
								}
								if (target.LoseHp(_thatAtt, transform.position, false, -1, _canPass, this, controller))
								{

								}
							}
							break;
						case "Balloon":
							Balloon ballon = c.GetComponent<Balloon>();
							if (ballon.ShootBalloon(_thatAtt, -1, this, controller))
							{

							}
							break;
						case "Reward":
							GameReward reward = c.GetComponent<GameReward>();
							reward.Shoot(controller);
							break;
						case "Obstacle":
							Obstacle obstacle = c.GetComponent<Obstacle>();
							obstacle.LoseHp(_thatAtt);
							if (_isCrital)
							{
								critalEffect(c.transform.position);
							}
							break;
						case "Energy":
							Energy energy = c.GetComponent<Energy>();
							energy.Shoot(controller);
							break;
					}
					break;
			}
		}
	}

	/// <summary>
	/// Spawns a ThunderBullet at this position and returns its WeaponInit, leaving all its fields
	/// for the caller to set.
	/// </summary>
	WeaponInit initThunder()
	{
		GameObject thunderSmall = Resources.Load("Prefabs/Bullet/ThunderBullet") as GameObject;
		GameObject init = Instantiate(thunderSmall, transform.position, thunderSmall.transform.rotation) as GameObject;
		return init.GetComponent<WeaponInit>();
	}

	IEnumerator waitDestroyCollider()
	{
		yield return new WaitForSeconds(0.1f);
		// Removing only the collider leaves the object and its visuals in place.
		Destroy(collider2D);
	}
}
