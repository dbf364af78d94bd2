/*
 * A ship enemy that carries a captain monster, spawned as a child in Start, and takes its own hp
 * from the captain's each frame. Logic runs a small state machine on path: Move1 switches to Move2
 * and marks the game as running, Move2 wanders inside a box, fires the pao02 cannon on cooldown
 * and raises or lowers the captain every 3 seconds, and once hp reaches zero the ship pays coins,
 * starts endless explosions and falls under light gravity until it is destroyed off screen. Logic
 * reads captainMF on every frame, so initCaptain in Start must succeed first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine;

public class ShipMonster : MonsterFather {
	private List<MonsterFather> brothers = new List<MonsterFather>();
	public Transform[] initmonsterPos;
	public Transform[] explosePos;
	
	
	public Transform captainPos;
	private MonsterFather captainMF;
	
	public float speedX;
	public float speedy;
	

	public GameObject smokedark;
	
	private GameObject paoObject;

	public SkeletonAnimation [] shipsAnimation;

	float timeCountingFly;

	// Use this for initialization
	void Start () {

		uicontrol = GameObject.FindWithTag("UIControl").GetComponent<UIControl>();
		if (gamecontrol == null)
			gamecontrol = GameObject.Find("GameControl").GetComponent<GameControl>();


		if (shipsAnimation.Length >1)
		{
            // Only the second ship skeleton is listened to, and every event case currently does
            // nothing.
            shipsAnimation[1].state.Event += HandleEvent;
        }

		getSkills();

		initCaptain();
		
		speedX = Random.Range(0f,0f);
		speedy = 0.2f;


		
		paoObject = Resources.Load("Prefabs/Bullet/pao02") as GameObject;
		cds = Global.foodielocation.getMonsterSkill(info.monsterName);
	}



    private void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        switch (e.Data.name)
        {
            case "attack01":

                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
	{

		if(skeletonAnimation)
		{
			currentAnimation = skeletonAnimation.state.GetCurrent(0).animation.name;
		}

		// Outside level 10 the bar is hidden; on level 10 it shows hp over maxHp, so 30 of 120
		// gives 0.25.
		if (monsterHp) {
			if(GameManager.currentLevel != 10)
			{
				monsterHp.gameObject.SetActive(false);
			}else
			{
				monsterHp.SetSliderValue((float)hp / (float)maxHp);
			}
		}


		Logic();
	}
	
	void Logic () {
		foreach(CD c in cds)
		{
			c.update();
		}
		
		// hp keeps copying the captain's value only while positive, so the captain's death drives
		// the ship's death branch below.
		if(hp > 0)
		{
			hp = captainMF.hp;
		}
		
		
		switch (path) {
		case MovePath.Move1:
			
			path = MovePath.Move2;
			if (GameManager.gameproduce != GameProduce.GAMING) {
				GameManager.gameproduce = GameProduce.GAMING;
			}

			break;
		case MovePath.Move2:
			timeCountingFly += Time.deltaTime;
			skilltimeCounting += Time.deltaTime;
			// Damage is the cooldown's att truncated to int.
			if (captainMF.currentAnimation != "attack" && GameManager.currentLevel != 10) {
				CD pao = getSkillCD("pao02");
				if(pao.canUse())
				{
					ShootPao((int)pao.att);
					pao.UseSkill();
				}
			}
			
			// Entered once, because path changes to FALL and Move2 no longer runs.
			if (hp <= 0) {
				checkCoin();
                
                // Runs before the explosion coroutine starts, so the explosions are not stopped
                // with the rest.
                StopAllCoroutines();
				if(monsterHp)
				{
					Destroy(monsterHp.gameObject);
				}
				
				state = RoleState.DEAD;
				path = MovePath.FALL;
				rigidbody2D.gravityScale = 0.05f;
				
				StartCoroutine(explose());

				if(smokedark)
				{
					smokedark.SetActive(true);
				}
				
				for(int i=0;i<brothers.Count;i++)
				{
					brothers[i].hp = 0;
				}


				gamecontrol.killNumsID.Add(info.monsterID);
                if (gamecontrol)
                {

                    UpdatePointvalue();
                    gamecontrol.InitPoint(GameManager.WorldToUI(pointInitTrans.position), GameManager.WorldToUI(transform.position), Color.white, pointvalue, false, joycontrol);

                }

				if(GameManager.currentLevel == 10)
				{
					GameManager.bossState = RoleState.DEAD;
                    GameManager.bossdeadeffectover = true;
                }

				SetAnimation("idle2",true);
			}else{
				
				// Every 2 seconds a new heading is drawn, with x in -1..1 and y in -1..0.5.
				if(timeCountingFly > 2)
				{
					dir = new Vector3(Random.Range(-1f,1f),Random.Range(-1,0.5f));
					timeCountingFly = 0;
				}
				
				// These checks run after the random pick and override it, steering the ship back
				// into x 0..7 and y -1.5..3.5.
				if(transform.position.x < 0)
				{
					dir = new Vector3(1,dir.y);
				}else if(transform.position.x > 7)
				{
					dir = new Vector3(-1,dir.y);
				}

				if(transform.position.y > 3.5f)
				{
					dir = new Vector3(dir.x,-1);
				}else if(transform.position.y < -1.5f)
				{
					dir = new Vector3(dir.x,1);
				}

				
				// dir is not normalized, so a diagonal heading moves faster than a straight one.
				transform.position += (Vector3)dir * Time.deltaTime * info.speed;

				if(skilltimeCounting > 3)
				{
					// A captain in GOD state is raised and set IDLE; any other state lowers it and
					// sets it back to GOD.
					if(captainMF.state == RoleState.GOD)
					{
						StartCoroutine(CaptainMove(true));
					}else{
						StartCoroutine(CaptainMove(false));
					}
					
					skilltimeCounting = 0;
				}
				
			}

			break;
			
		// Gravity of 0.05 set at death pulls the ship down; below y -3 it stops falling logic, and
		// below y -7 it is destroyed.
		case MovePath.FALL:
			
			rigidbody2D.isKinematic = false;
			
			if (transform.position.y < -3) {
				path = MovePath.STOP;
			}
			break;
			
		case MovePath.STOP:
			if(transform.position.y < -7)
			{
				Destroy(this.gameObject);
			}
			break;

		}
	}


	private IEnumerator CaptainMove(bool up)
	{
		if(up)
		{
			if(captainMF)
				captainMF.state = RoleState.IDLE;
			
			// Moves at 1 unit per second, one step per fixed update, and gives up if the ship
			// dies.
			while(captainMF.transform.position.y < transform.position.y + 0.6f)
			{
				if(hp<=0)
				{
					break;
				}
				captainMF.transform.position += Vector3.up * Time.deltaTime * 1f;
				yield return new WaitForFixedUpdate();
			}
			
			// Random.Range(0,100) returns 0..99, so 51 of the 100 values trigger the attack.
			if(Random.Range(0,100)<=50)
			{
				captainMF.SetAnimationBreak("attack",false);
				
				captainMF.AddAnimation("idle",true);	
			}
		}else
		{
			while(captainMF.transform.position.y > transform.position.y)
			{
				if(hp<=0)
				{
					break;
				}
				captainMF.transform.position -= Vector3.up * Time.deltaTime * 1f;
				yield return new WaitForFixedUpdate();
			}
			
			if(captainMF)
				captainMF.state = RoleState.GOD;	
		}
	}

	/// <summary>
	/// Plays the attack then idle on every ship skeleton three times, one second apart.
	/// </summary>
	private IEnumerator shootPaocontinuity()
	{	
		for(int i=0;i<3;i++)
		{
			setAnim("attack",false);
			addAnim("idle",true);	
			yield return new WaitForSeconds(1);
		}
	}

	private IEnumerator explose()
	{
		// Repeats a fire effect at a random explosion point every half second until the object is
		// destroyed.
		while(true)
		{
			int rand = Random.Range(0, explosePos.Length);
			EffectManager.initPref(EffectEnum.E_Firehit, explosePos[rand].position);
	
			yield return new WaitForSeconds(0.5f);
		}
	    
	}

    private static Dictionary<string, int> lt;

    private void initCaptain()
    {
 
        GameObject captain = Resources.Load("Prefabs/monster_captain02") as GameObject;
        GameObject go = Instantiate(captain, captainPos.position, captain.transform.rotation) as GameObject;
        
        // Reparenting keeps world scale, so the prefab's local scale is set again to size the
        // captain relative to the ship.
        go.transform.parent = transform;
        go.transform.localScale = captain.transform.localScale;
        
        MonsterFather mf = go.GetComponent<MonsterFather>();
        captainMF = mf;
        mf.monsterHp = uicontrol.InitMonsterHp(go);

        mf.path = MovePath.Move2;
		mf.state = RoleState.GOD;
        // Kinematic, so the captain rides with the ship and is moved only by CaptainMove.
        mf.rigidbody2D.isKinematic = true;
        mf.gamecontrol = gamecontrol;
        GameControl.monsters.Add(mf);

        mf.LoadAttribute(infoupdate.level);

		
		// Ship hp and maxHp start from the captain's maxHp loaded for this level.
		hp = maxHp = mf.maxHp;
    }
	
	
	void checkCoin()
	{
		if(GameManager.gamemode != GameMode.AIFLGHT)
		{
			// info.gold holds an inclusive "min,max" range: "3,5" gives Random.Range(3,6), so 3 to
			// 5 coins, plus one with the coin buff.
			string[] coinRange = info.gold.Split(new char[]{ ',' });
			if(coinRange!=null && coinRange.Length>1)
			{
				int rand = Random.Range(int.Parse(coinRange[0]),int.Parse(coinRange[1])+1);
				
				if(GameManager.coinBuff)
				{
					rand++;
				}
				gamecontrol.GetCoin(rand, transform.position,false);	
				Global.savedata.account.coin += rand;
				
				UnityEngine.AudioSource.PlayClipAtPoint(SoundsManager.getByName("getcoin"), transform.position);
			}
		}
		
	}

	//shipAnimation
	private void setAnim(string a,bool b)
	{
		for(int i=0;i<shipsAnimation.Length;i++)
		{
			shipsAnimation[i].state.SetAnimation(0,a,b);
		}
	}
	
	private void addAnim(string a, bool b)
	{
		for(int i=0;i<shipsAnimation.Length;i++)
		{
			// Queues the animation after the current one on track 0, with no delay.
			shipsAnimation[i].state.AddAnimation(0,a,b,0);
		}
	}


	void ShootPao(int a)
	{
		GameObject objectbullet = Instantiate(paoObject,shootPos.position, new Quaternion()) as GameObject;
		
		MonsterWeapon mw = objectbullet.GetComponent<MonsterWeapon>();
		mw.att = a;
		
		UnityEngine.AudioSource.PlayClipAtPoint(SoundsManager.getByName("weapon_gun05"), transform.position);
	}
	
}
