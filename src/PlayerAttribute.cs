/*
 * Holds a player's hit points, defense and skill buffs. Start loads them from the saved role, its
 * level-upgrade row, its skill id and the pet bonus. Each frame Update publishes the role state to
 * GameManager and refreshes the health bar. When hp reaches zero it uses up a stored relive or
 * marks the player dead, with follow-up steps that depend on the game mode; otherwise it ticks
 * skills. LoseHp applies status effects and defense-reduced damage, and Relive restores a dead
 * player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerAttribute : MonoBehaviour {
	public GameObject defense;//防客
	public MonsterHp hpSlider;//血量显示
	public float hp;//hp值
	public float maxhp;//hp最大值
	public int def;//防御
	public float critalAddPercent;//暴击数值加成
	public float attAddPercent;//攻击数值加成
	private PlayerAnimation animationcontrol;
	private PlayerEventRecieve eventrecieve;
	private RoleState state;
	private Dictionary<string,CD> cds = new Dictionary<string, CD>();
	private RoleSkill[] skills;
 	/// <summary>
 	/// Seconds between automatic burst checks in SkillUpdate.
 	/// </summary>
 	private float crazytimeinterval = 0.2f;
	
	//自动爆发
	private bool crazy;//是否有爆发技能
	private float crazybufftime;
	private float crazytimeCounting;
	private float crazybufftimeCounting;
	
	//魔盾
	private bool magicshield;//是否有魔盾技能
	private GameObject magicshieldObjinit;//实例
    private GameObject magicshieldObj = null;

    //复活
    private bool relive;
    private bool showrelive;
    public int relivecount;

	//buff加成
	public bool defBuff;
	public bool attBuff;
	public bool critBuff;

	void Awake(){
		magicshieldObj = Resources.Load("Prefabs/magicshield") as GameObject;
	}
	
	void Start () {
		eventrecieve = GetComponent<PlayerEventRecieve>();
		animationcontrol = GetComponent<PlayerAnimation>();
				
		loadAttribute();
		
		
		if(hpSlider){
			hpSlider.gameObject.SetActive(false);
		}
	}
	
	public static int crazycount = 0;
	void Update () {
		// The state is published per controller so game logic can read each player's state without
		// a reference.
		if(animationcontrol.controller == JoyControl.P1){
			GameManager.playerState = state;
		}else{
			GameManager.playerState2p = state;
		}

		if(hpSlider){
			// The bar shows the fraction of health left, e.g. 50 of 200 gives 0.25.
			hpSlider.SetSliderValue(hp/maxhp);
		}
		
		
		 if (hp <= 0){
			//死亡亦或其他状态
			if(state != RoleState.DEAD){
                // A stored relive is spent once: hp refills and the state is never set to DEAD.
                if (relive){
                    hp = maxhp;
                    EffectManager.initPref(EffectEnum.E_Relive, transform.position);
                    relive = false;
                }else {
					
                   
                     state = RoleState.DEAD;
					animationcontrol.SetAnimation("dead",false);
					animationcontrol.AddAnimation("dead_fall",true,0f);//播放动画
					AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.fall1),transform.position);
                }
            }
            else
            {
                // In single-player modes a dead player with no relives left gets the relive prompt
                // once, guarded by showrelive. Otherwise deadeffectover is set.
                if (GameManager.gamemode != GameMode.INFINITE2P
 					&& GameManager.gamemode != GameMode.LOCALFLGHT 
					&& GameManager.gamemode != GameMode.AIFLGHT){
                    //单人
                    if (!GameManager.deadeffectover && !showrelive){
                        if (relivecount == 0){
                            StartCoroutine(waitShowRelive());
                        }else{
                            GameManager.deadeffectover = true;
                        }
                    }
                }else{
					// In the AI fight only P1 triggers the relive UI, passing the side that
					// matches the stance swap.
					if(GameManager.gamemode == GameMode.AIFLGHT){
						//ai的情况
						
						if (animationcontrol.controller == JoyControl.P1 ) {
						if(!showrelive && relivecount == 0){
							animationcontrol.uicontrol.ShowRelive(GameManager.pvpChangeStance?JoyControl.P1:JoyControl.P2);
						}
						}
					}else{
						//2P
	                    state = RoleState.DEAD;
	                    //1p
	                    if (animationcontrol.controller == JoyControl.P1 && !GameManager.deadeffectover){
							animationcontrol.SetAnimation("dead",false);
							animationcontrol.AddAnimation("dead_fall",true,0f);//播放动画
	                        GameManager.deadeffectover = true;
	                    }
	                    //2p
	                    if (animationcontrol.controller == JoyControl.P2 && !GameManager.deadeffectover2p){
	                         animationcontrol.SetAnimation("dead",false);
							animationcontrol.AddAnimation("dead_fall",true,0f);//播放动画
	                        GameManager.deadeffectover2p = true;
	                    }
                	}
                }
            }
        }
        else{
            SkillUpdate();
        }
	}
	public void Relive()
    {
			EffectManager.initPref(EffectEnum.E_Relive, transform.position);
            hp = maxhp;
            // Clearing showrelive lets a later death show the relive prompt again.
            showrelive = false;//准备复活,这是为了能id出失败UI
            animationcontrol.AddAnimation("idle",true,0f);
            state = RoleState.IDLE;
    }
	
	//加载角色属性
	private void loadAttribute(){
		int roleID = Global.savedata.account.role;
		Role role = Global.foodielocation.getRoleInfo(roleID);
		hp = maxhp = role.hp;
		// This sets the GameObject's name to the role name.
		name = role.name;
		if(GameManager.gamemode==GameMode.TRY){
			hp = maxhp = 10000;
		}
		
		RoleUpdate rolefmd = Global.foodielocation.getroleUpdate(roleID,Global.savedata.getRole(roleID).level);
		
		hp = maxhp = rolefmd.hp;
		def = rolefmd.def;

		// Skill "1" raises health by 10%, e.g. 500 to 550. The other ids set buff flags, or the
		// global coin buff for "2".
		switch(role.skillid){
		case "5":
			attBuff = true;
			break;
		case "2":
			GameManager.coinBuff = true;
			break;
		case "3":
			critBuff = true;
			break;
		case "4":
			defBuff = true;
			break;
		case "1":
			hp = maxhp*=1.1f;
			break;
		default:
			break;
		}

		//宠物加成
		if(petupdateInfo.id != 0){
			maxhp = hp = maxhp + maxhp * petupdateInfo.hpaddpercent;
			def += Mathf.RoundToInt(def * petupdateInfo.defaddpercent);
		}

	}
	
	

    //1秒后调到选择界面
    private IEnumerator waitShowRelive()
    {
        // showrelive is set before the wait so Update does not start a second coroutine. The wait
        // runs on scaled time before the game is paused.
        showrelive = true;
        yield return new WaitForSeconds(1f);
        Time.timeScale = 0;
        animationcontrol.uicontrol.ShowRelive();
    }

	public void LoseHp(int value,MonsterWeaponFunction mwf){
		//异能
		switch (mwf) {
		case MonsterWeaponFunction.SLOWDOWN:
			eventrecieve.SlowDown();
			break;
		case MonsterWeaponFunction.CONFUSE:
			eventrecieve.Confused();
			break;
		}

		if(value == 0){
			return;
		}

		if(hpSlider){
			if(!hpSlider.gameObject.activeSelf){
				hpSlider.gameObject.SetActive(true);
			}
		}
		
		// During "appear" no damage is taken, though the health bar was already shown.
		if(animationcontrol.currentAnimation=="appear")return;//怪物登场无敌
		if(GameManager.gameproduce != GameProduce.OVER){
			if(hp > 0){
				float value1 = value;
				float dmgvalue;
				
				// Each defense point removes 1% of the hit, and the defense buff cuts another 20%,
				// e.g. 100 with def 20 gives 80, then 64. Results of 1 or less become 1.
				dmgvalue = value1 * (1 - def * 0.01f);
				
				if(defBuff){//防御力buff
					dmgvalue = dmgvalue * 0.8f;
				}
				
				if(dmgvalue <= 1){
					dmgvalue = 1;
				}
				
				hp -= dmgvalue;
				if(hp < 0){
					hp = 0;
				}else{
					
					animationcontrol.SetAnimation("hurt",false);
					animationcontrol.AddAnimation(animationcontrol.weaponinfo.idle,true,0f);
				}
			}
		}
	}
	
	public void SkillUpdate(){
		// Every cooldown ticks each frame, whether or not the game is running.
		foreach (KeyValuePair<string,CD> cd in cds) {
			cd.Value.update();
		}
		
		if(GameManager.gameproduce == GameProduce.GAMING){
			if(crazy){
				if(GameManager.Burstmode){
					crazybufftimeCounting+=Time.deltaTime;
				}
				
				crazytimeCounting += Time.deltaTime;
				// Burst mode ends once its buff time has accumulated. The check counter resets
				// only when a burst actually fires.
				if(crazybufftimeCounting >= crazybufftime){
					GameManager.Burstmode = false;
					crazybufftimeCounting = 0;
				}
				if(crazytimeCounting > crazytimeinterval){
					
			    	//判定爆发条件
					bool canburst = false;
					if(GameManager.maptype!=MapType.BOSS){
						// Outside boss maps a burst fires when more than 5 monsters are moving or
						// hp is below half, e.g. 250 of 600.
						if(GameControl.getMovingMonstercount()>5||hp<maxhp*0.5f){
							canburst = true;
						}
					}else{
					}
					
					if(canburst){
						CD cd3 = getCD("burst");
						if( cd3.canUse()){
							cd3.UseSkill();
							GameObject init = EffectManager.initPref(EffectEnum.E_Burst,transform.position);
							init.transform.parent = transform;
							init.GetComponent<DestroySelf>().time = crazybufftime;
							GameManager.Burstmode = true;
							
							crazytimeCounting = 0;
						}
					}
			    }
				
			}
			
			
			if(magicshield){
				CD cd4 = getCD("magicshield");
				// A shield is spawned as a child only when none exists and its cooldown allows.
				// While one exists, UseSkill is called every frame.
				if(magicshieldObjinit==null){
					if( cd4.canUse()){
						cd4.UseSkill();
						magicshieldObjinit = Instantiate(magicshieldObj,transform.position,magicshieldObj.transform.rotation) as GameObject;
						magicshieldObjinit.transform.parent = transform;
					}
				}else{
					cd4.UseSkill();
				}
			}
		}
	}
	
	private CD getCD(string n){
		CD cd = new CD("1",0,0);
		// TryGetValue overwrites cd, so an unknown name returns null rather than the placeholder.
		cds.TryGetValue(n,out cd);
		return cd;
	}

	/// <summary>
	/// Pet bonuses read in loadAttribute; an id of 0 skips them.
	/// </summary>
	public PetUpdate petupdateInfo;//宠物属性

}
