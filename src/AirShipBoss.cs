/*
 * Runs an airship boss whose health mirrors a captain monster spawned as its child, with up to two
 * crew monsters riding on it. The ship slides right to x = 1, and while crew remain it switches to
 * hovering and fires cannon volleys on a skill cooldown. When the captain's hp reaches zero, the
 * ship scores points, kills its crew, sinks while exploding, and destroys itself below y = -7.
 */
using UnityEngine;
using System.Collections;
using Spine;
using Holoville.HOTween;

public class AirShipBoss : MonsterFather {

	private float skillTimeCounting;

	public Transform[] initmonsterPos;
	public Transform[] explosePos;
	public Transform captainPos;
	private MonsterFather captainMF;
	public float speedX;
	public float speedy;
	private float initMonsterCD = 4;
	private System.Collections.Generic.List<MonsterFather> brothers = new System.Collections.Generic.List<MonsterFather>();
	private int initnum = 1;
	public GameObject smokedark;

	private GameObject paoObject;

	public SkeletonAnimation[] shipsAnimation;
	// Use this for initialization
	void Start () {
		uicontrol = GameObject.FindWithTag("UIControl").GetComponent<UIControl>();
		if(shipsAnimation.Length>1){
			// Only the second skeleton's events are handled, so each attack animation fires
			// ShootPao once, even though every ship skeleton plays it.
			shipsAnimation[1].state.Event+= HandleEvent;
		}
		getSkills();
		// The captain must exist before the crew spawn, because it sets hp and maxHp, and
		// initbrothers passes maxHp to each crew member's LoadAttribute.
		initCaptain();
		speedX = UnityEngine.Random.Range(0, 0f);
		speedy = 0.2f;
		paoObject = Resources.Load("Prefabs/Bullet/pao01") as GameObject;
		StartCoroutine(initbrothers(false));
		cds = Global.foodielocation.getMonsterSkill (info.monsterName);
	}

	void HandleEvent (Spine.AnimationState state, int trackIndex, Spine.Event e)
	{
		switch(e.Data.name){
		case "attack01" :
			ShootPao();
			break;
		}
	}

	// Update is called once per frame
	void Update () {
		GameManager.bossState = state;
		if (skeletonAnimation) {
			currentAnimation = skeletonAnimation.state.GetCurrent(0).animation.name;
		}
		if (monsterHp&&monsterHp.gameObject.activeSelf&& monstertype != MonsterType.FAKEDOWN && monstertype != MonsterType.FAKECAT) {
			monsterHp.SetSliderValue((float)hp/(float)maxHp);
		}
		Logic ();
	}

	void Logic(){

		foreach(CD c in cds){
			c.update();
		}
	
		// The list is walked backwards so RemoveAt does not skip the element after each removal.
		for (int i = brothers.Count - 1; i >= 0; i--) {
			if(brothers[i].hp<=0){
				brothers.RemoveAt(i);
			}
		}
		// The boss has no hp of its own: each frame it copies the captain's hp, so killing the
		// captain kills the ship.
		hp = captainMF.hp;
		/*******move********/
		switch (path) {
		case MovePath.Move1:
			// The ship moves right until x reaches 1. There, if crew are alive, the game switches
			// to GAMING and hovering starts; if none are alive, new crew are spawned every
			// initMonsterCD seconds, which is 4 by default.
			if(transform.position.x<1f){
				transform.position += Vector3.right * Time.deltaTime * info.speed;
			}else if(brothers.Count> 0){
				GameManager.gameproduce = GameProduce.GAMING;
				path = MovePath.Move2;
			}else if(brothers.Count< 1){
				skillTimeCounting += Time.deltaTime;
				if(skillTimeCounting >= initMonsterCD ){
					StartCoroutine(initbrothers(false));
					skillTimeCounting =0;
				}
			}
			if (hp<=0) {
				if(gamecontrol){
					UpdatePointvalue();
					gamecontrol.InitPoint(GameManager.WorldToUI(pointInitTrans.position),GameManager.WorldToUI(transform.position),Color.white,pointvalue,false,joycontrol);
				}
				if(monsterHp){
					Destroy(monsterHp.gameObject);
				}
				state = RoleState.DEAD;
				path = MovePath.FALL;
				// A gravityScale of 0.05 makes the wreck sink slowly; the later FALL and STOP
				// states react to its height.
				this.rigidbody2D.gravityScale = 0.05f;
				this.rigidbody2D.isKinematic = true;
				this.rigidbody2D.isKinematic = false;
				// explose loops forever and only ends when the coroutines stop or the object is
				// destroyed.
				StartCoroutine(explose());
				if(smokedark){
					smokedark.SetActive(true);
				}
				// Every crew member still in the list is set to hp 0 along with the ship.
				for(int i=0;i<brothers.Count;i++){
					brothers[i].hp = 0;
				}
				SetAnimation("dead",false);

				gamecontrol.killNumsID.Add(info.monsterID);
				// A sortingOrder of -2 draws the sinking ship behind other sprites, matching the
				// explosion order set in explose.
				for(int i=0;i<shipsAnimation.Length;i++){
					shipsAnimation[i].renderer.sortingOrder = -2;
				}
				
				gamecontrol.RemoveMonster(captainMF.Initnum);
			}
			break;
		case MovePath.Move2:
			// On level 10 the ship never fires; elsewhere, each time the pao01 cooldown allows, it
			// starts a three-shot volley.
			if (GameManager.currentLevel != 10) {
				CD c = getSkillCD("pao01");
				if(c.canUse()){
					StartCoroutine(shootPaocontinuity());
					c.UseSkill();
				}
			}
			if (hp<=0) {
				// Stopping every coroutine first ends any pending volley or crew spawn, and only
				// then does explose start.
				StopAllCoroutines();
				gamecontrol.RemoveMonster(captainMF.Initnum);
				gamecontrol.killNumsID.Add(info.monsterID);
				
				if(gamecontrol){
					UpdatePointvalue();
					gamecontrol.InitPoint(GameManager.WorldToUI(pointInitTrans.position),GameManager.WorldToUI(transform.position),Color.white,pointvalue,false, joycontrol);
				}
				if(monsterHp){
					Destroy(monsterHp.gameObject);
				}
				state = RoleState.DEAD;
				path = MovePath.FALL;
				this.rigidbody2D.gravityScale = 0.05f;
				this.rigidbody2D.isKinematic = true;
				this.rigidbody2D.isKinematic = false;
				StartCoroutine(explose());
				if(smokedark){
					smokedark.SetActive(true);
				}
				for(int i=0;i<brothers.Count;i++){
					brothers[i].hp = 0;
				}
				SetAnimation("dead",false);
				
				for(int i=0;i<shipsAnimation.Length;i++){
					shipsAnimation[i].renderer.sortingOrder = -2;
				}
			}
			// Above y = 2 the vertical speed is forced negative, so the ship drifts down; nothing
			// shown here sets it positive again.
			if(transform.position.y >2f){
				speedy = Mathf.Abs(speedy)*-1 ;
			}
			transform.position += new Vector3(speedX,speedy) * Time.deltaTime * info.speed;
			break;
		case MovePath.FALL:
			// When the ship passes y = -3, the death effect is flagged as finished; it keeps
			// sinking, and STOP destroys it below -7.
			if(transform.position.y < -3){
				GameManager.bossdeadeffectover = true;
				path = MovePath.STOP;
			}
			break;
		case MovePath.STOP:
			if(transform.position.y< -7){
				Destroy(this.gameObject);
			}
			break;
		}
	}
	/// <summary>
	/// Plays the attack animation three times, one second apart; each attack01 event in it calls
	/// ShootPao.
	/// </summary>
	IEnumerator shootPaocontinuity(){
		int i=0;
		while(i<3){
			setAnim("attack",false);
			addAnim("idle",true);
			yield return new WaitForSeconds(1.0f);
			i++;
		}
	}
	IEnumerator explose(){
		while(true){
			// Every 0.5 s, a fire-hit effect spawns at a random explosion point and is drawn at
			// order -2.
			int rand = UnityEngine.Random.Range(0, explosePos.Length);
			GameObject go = EffectManager.initPref(EffectEnum.E_Firehit,explosePos[rand].position);
			ParticleRenderOder order = go.GetComponent<ParticleRenderOder>();
			order.order = -2;
			yield return new WaitForSeconds(0.5f);
		}
	}

	void initCaptain(){
		GameObject c = Resources.Load("Prefabs/monster_captain01") as GameObject;
		GameObject cGO = Instantiate(c, captainPos.position, c.transform.rotation) as GameObject;
		cGO.transform.parent = transform;
		cGO.transform.localScale = c.transform.localScale;
		MonsterFather cMF = cGO.GetComponent<MonsterFather>();
		captainMF = cMF;
		cMF.monsterHp = uicontrol.InitMonsterHp(cGO);
		cMF.path = MovePath.Move2;
		cMF.rigidbody2D.isKinematic = true;
		cMF.gamecontrol = gamecontrol;
		GameControl.monsters.Add(cMF);
		cMF.LoadAttribute(infoupdate.level);
		hp = maxHp = cMF.maxHp;
		
	}
	/// <summary>
	/// Fills each of the two crew slots unless a crew member already stands within 0.1 x of that
	/// slot. Slot 0 gets monster_wolf04 and slot 1 gets monster_wolf01. With one set, the routine
	/// stops after the first spawn; otherwise it waits 0.5 s between spawns.
	/// </summary>
	IEnumerator initbrothers(bool one){
		for(int i=0;i<2;i++){
			bool cont = false;
			for(int j=0;j<brothers.Count;j++){
				if(Mathf.Abs(brothers[j].transform.position.x - initmonsterPos[i].position.x)<0.1f){
					cont = true;
					break;
				}
			}
			if(cont==true){
				continue;
			}
			GameObject monster = Resources.Load("Prefabs/monster_wolf0"+(i==0?4:1)) as GameObject;
			GameObject monsterInit = Instantiate(monster, initmonsterPos[i].position, monster.transform.rotation) as GameObject;
			MonsterFather mf = monsterInit.GetComponent<MonsterFather>();
			monsterInit.transform.parent = transform;
			mf.monsterHp = uicontrol.InitMonsterHp(monsterInit);
			mf.monstertype = MonsterType.SHIPMEMBER;
			mf.path = MovePath.Move2;
			mf.rigidbody2D.isKinematic = true;
			mf.gamecontrol = gamecontrol;
			mf.Initnum = initnum;
			GameControl.monsters.Add(mf);
			mf.LoadAttribute(10, maxHp);
			mf.SetAnimation("victory",false);
			mf.AddAnimation("idle",true);
			brothers.Add(mf);
			if(one){
				break;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	/// <summary>
	/// Applies the change to every ship skeleton on track 0; addAnim queues the animation with no
	/// delay.
	/// </summary>
	private void setAnim(string a,bool b){

		for(int i=0;i<shipsAnimation.Length;i++){
			shipsAnimation[i].state.SetAnimation(0,a,b);
		}
	}
	private void addAnim(string a,bool b){
		for(int i=0;i<shipsAnimation.Length;i++){
			shipsAnimation[i].state.AddAnimation(0,a,b,0);
		}
	}

	private int shootidx = 0;
	/// <summary>
	/// Fires three shells with vertical aims of 0, 0.35 and -0.35, all shifted by an offset that
	/// cycles through the volleys. With shootidx 0 the offset is 0, with 1 it is +0.1, and with 2
	/// it is -0.2; for example, shootidx 1 gives 0.1, 0.45 and -0.25.
	/// </summary>
	private void ShootPao(){
		for(int i=0;i<3;i++){
			GameObject pao = Instantiate(paoObject, shootPos.position, new Quaternion()) as GameObject;
			MonsterWeapon w = pao.GetComponent<MonsterWeapon>();
			w.att = getSkillCD("pao01").att;
			float a = shootidx * 0.1f;
			if(shootidx == 2){
				a *= -1;
			}
			if(i==0){
				w.direction = new Vector3(1,0+ a);
			}
			if(i==1){
				w.direction = new Vector3(1,0.35f+ a);
			}
			if(i==2){
				w.direction = new Vector3(1,-0.35f+ a);
			}
		}
		shootidx ++;
		// shootidx wraps after 2, so the three offsets repeat on every third volley.
		if(shootidx>2){
			shootidx =0;
		}
	}
}
