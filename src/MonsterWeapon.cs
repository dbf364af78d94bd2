/*
 * Drives one enemy projectile. Start sets its first heading by weapon type: toward a player or the
 * ship, a random stop height, or mirrored for the second player. Update moves it each frame by
 * type until hp reaches zero. Trigger and collision callbacks deal damage and remove it. Death
 * goes through DeadEffect, which either plays a Spine animation and leaves removal to HandleEvent,
 * or spawns a hit effect and destroys the object.
 */
using UnityEngine;
using PathologicalGames;
/// <summary>
/// Chooses the start-up heading in Start, the per-frame movement in Update and the death effect in
/// DeadEffect; FOLLOW, BOMB and WIND have no case in Update's movement switch.
/// </summary>
public enum MonsterWeaponType {
	FOLLOW,
	BOMB,
	PINGPANG,
	HORIZONTAL,
	PARABOLA,
	BIRD,
	FOLLOWONCE,
	FIRELINE,
	SHURIKEN,
	SMALLDRAGON,
	TOPLAYER,
	BEAM,
	MOON,
	SICKLE,
	WIND
}
public class MonsterWeapon : MonoBehaviour {
	public MonsterWeaponType mwt;
	public MonsterWeaponFunction mwf;
	public Vector3 direction = Vector3.right;
	public float speed = 4;
	public Vector2 Force;
	public float att = 1;
	public int hp ;
	public int maxhp = 1;
	public bool useGravity = false;
	public MonsterHp hpSlider;
	public GameControl gamecontrol;
	public int point ;
	public Transform pointPos;
	/// <summary>
	/// Seconds accumulated by PINGPANG, FIRELINE and a waiting SHURIKEN; never reset.
	/// </summary>
	float timeCountig;
	/// <summary>
	/// Set once hp reaches zero so DeadEffect runs a single time; after that Update returns early
	/// every frame.
	/// </summary>
	bool deadAnim;
	public bool p2;
	public SkeletonAnimation skeleton;
	/// <summary>
	/// Set when a SHURIKEN has waited more than two seconds past x 13; it then homes on attacker.
	/// </summary>
	bool flytoself;
	public Transform attacker;
	/// <summary>
	/// BIRD moves only while its y is below this height, picked in Start between -1.5 and 0.
	/// </summary>
	float targetY;
	public bool hiddenweapon;
	public bool attackship;

	void Start () {
		if(skeleton){
			// Lets a Spine event destroy the projectile and set off a blast through HandleEvent.
			skeleton.state.Event += HandleEvent;
		}
		hp = maxhp;
		rigidbody2D.AddForce (Force);
		if (mwt == MonsterWeaponType.SMALLDRAGON) {
			skeleton.state.SetAnimation (0, "skill_spr02_nu", true);
			// Aimed once at spawn as a unit vector toward player 1; the heading does not track the
			// player afterwards.
			direction = (GameManager.playerObj.transform.position - this.transform.position).normalized;
		}else if(mwt == MonsterWeaponType.TOPLAYER){
			if(attackship){
				// Aims 0.1 above the target's pivot.
				direction = (GameObject.Find("playership").transform.position+new Vector3(0,0.1f) - this.transform.position).normalized;
			}else{
				if(p2){
					direction = (GameManager.playerObj2p.transform.position+new Vector3(0,0.1f) - this.transform.position).normalized;
				}else{
					direction = (GameManager.playerObj.transform.position+new Vector3(0,0.1f) - this.transform.position).normalized;
				}
			}
			if(transform.FindChild("t") != null){
				// Turns the sprite so its child "t" lines up with direction; the angle is scaled
				// by 180/3.14159, so a result of 1.5708 turns it by about 90 degrees.
				float ang = GameManager.Angle ((Vector2)(direction), (Vector2)((transform.FindChild("t").position - this.transform.position).normalized))*180/3.14159f;
				this.transform.Rotate(0,0,-ang);
			}
		}else if(mwt == MonsterWeaponType.BIRD){
			targetY = Random.Range(-1.5f,0);
		}else if(mwt == MonsterWeaponType.FOLLOW || mwt == MonsterWeaponType.MOON){
			if(p2){
				// For player 2 the heading's x and the sprite are mirrored.
				direction = new Vector3(direction.x * -1,direction.y);
				this.transform.localScale = new Vector3(this.transform.localScale.x * -1, this.transform.localScale.y);
			}
		}
		if (hpSlider) {
			// The health bar starts hidden, but Update still sets its value.
			hpSlider.gameObject.SetActive(false);
		}
	}
	
	void HandleEvent ( Spine.AnimationState state, int trackIndex, Spine.Event e){
		switch(e.Data.name ){
		case "balloon_bow01_disa":
			// Destroy takes effect at the end of the frame, so the position read on the next line
			// is still valid.
			GameObject.Destroy(this.gameObject);
			GameManager.Boom(this.transform.position,5f,2000,JoyControl.P1);
			break;
		}
	}

	void Update () {
		if (hpSlider) {
			hpSlider.SetSliderValue ((float)hp/(float)maxhp);
		}
		if (hp <= 0) {
			if(!deadAnim){
				if(hpSlider)
					GameObject.Destroy(hpSlider.gameObject);
				DeadEffect();
				deadAnim = true;
			}
			return;
		}
		// Off-map cleanup: anything past x 40 or below y -30 is removed.
		if (this.transform.position.x > 40) {
			GameObject.Destroy(this.gameObject);
		}else if(this.transform.position.y < -30){
			GameObject.Destroy(this.gameObject);
		}

		// Gravity-driven weapons are left to the physics body.
		if (useGravity)
			return;
		switch (mwt) {
		case MonsterWeaponType.PINGPANG:
			timeCountig += Time.deltaTime;
			// Moves at twice speed; after 30 seconds it falls under gravity and this script stops
			// updating.
			this.transform.position += speed * direction * Time.deltaTime * 2;
			if (timeCountig > 30f) {
				rigidbody2D.gravityScale = 1;
				this.enabled = false;
			} 
			break;
		case MonsterWeaponType.HORIZONTAL:
		case MonsterWeaponType.SMALLDRAGON:
		case MonsterWeaponType.TOPLAYER:
		case MonsterWeaponType.BEAM:
		case MonsterWeaponType.MOON:
		case MonsterWeaponType.SICKLE:
			// Moves at 1.5 times speed, so speed 4 gives 6 units per second along direction.
			this.transform.position += speed * direction * Time.deltaTime * 1.5f;
			break;
		case MonsterWeaponType.PARABOLA:
			if(useGravity){
				rigidbody2D.AddForce((Vector2)(direction*speed));
				useGravity = false;
			}
			
			break;
		case MonsterWeaponType.BIRD:
			
			if(this.transform.position.y < targetY){
				this.transform.position += speed * direction * Time.deltaTime;
				
			}
				break;
		case MonsterWeaponType.FOLLOWONCE:
			this.transform.position += speed * direction * Time.deltaTime * 2;
			break;
		case MonsterWeaponType.FIRELINE:
			timeCountig += Time.deltaTime;
			break;
		case MonsterWeaponType.SHURIKEN:
			if(flytoself){
				if(attacker){
					
					Vector3 des = (attacker.transform.position -this.transform.position).normalized;
					this.transform.position += speed * des * Time.deltaTime * 2;
				}
			}else{
				// Flies out until x 13, waits more than 2 seconds, then re-aims at attacker every
				// frame.
				if(this.transform.position.x < 13){
					this.transform.position += speed * direction * Time.deltaTime * 2;
				}else{
					timeCountig += Time.deltaTime;
					if(timeCountig > 2f){
						flytoself = true;
					}
				}
			}
			break;
		}
	}
	void SetAnim(string a,bool l){
		if (skeleton) {
			skeleton.state.SetAnimation (0, a, l);
		}
	}
	void DeadEffect(){
		switch(mwt){
		case MonsterWeaponType.BOMB:
			// A Spine balloon bomb freezes its physics and plays its pop animation but stays
			// alive; no effect is spawned here.
			if(skeleton && !attackship){
				rigidbody2D.isKinematic = true;
				SetAnim("balloon_bow01_bo",false);
				deadAnim = true;
				
			}else{
				EffectManager.initPref(EffectEnum.E_Firehit,this.transform.position);
				GameObject.Destroy(this.gameObject);
			}
			break;
		case MonsterWeaponType.HORIZONTAL:
		case MonsterWeaponType.PARABOLA:
		case MonsterWeaponType.FOLLOWONCE:
		case MonsterWeaponType.FIRELINE:
		case MonsterWeaponType.SMALLDRAGON:
		case MonsterWeaponType.TOPLAYER:
		case MonsterWeaponType.BEAM:
			EffectManager.initPref(EffectEnum.E_Firehit,this.transform.position);
			GameObject.Destroy(this.gameObject);
			break;
		case MonsterWeaponType.BIRD:
			EffectManager.initPref(EffectEnum.E_rolechange,this.transform.position);
			GameObject.Destroy(this.gameObject);
			break;
		default:
			EffectManager.initPref(EffectEnum.E_Firehit,this.transform.position);
			GameObject.Destroy(this.gameObject);
			break;
		}
	}


	void OnBecameVisible(){
	}
	void OnBecameInvisible(){
		// PINGPANG survives leaving the screen; it is removed by Update's position limits or by
		// hits.
		if(mwt != MonsterWeaponType.PINGPANG){
			GameObject.Destroy(this.gameObject);
		}
	}
	void OnTriggerEnter2D(Collider2D c){
		bool b = true;;
		// Beams, shurikens, ping-pong shots and hidden weapons still damage players but are
		// neither destroyed by the hit nor stopped by walls.
		if(mwt == MonsterWeaponType.BEAM || mwt == MonsterWeaponType.SHURIKEN || mwt == MonsterWeaponType.PINGPANG ||hiddenweapon){
			b = false;
		}
		switch (c.tag) {
		case "Player":
		case "Player2P":
			PlayerAttribute pa = c.GetComponent<PlayerAttribute>();
			pa.LoseHp(Mathf.FloorToInt(att),mwf);
			if(b){
				GameObject.Destroy(this.gameObject);
				// Still runs after Destroy because destruction is deferred, so the hit effect
				// spawns.
				DeadEffect();
			}
			break;
		case "PlayerShip":
			if(attackship){
				PlayerShip playerShip = c.GetComponent<PlayerShip>();
				playerShip.LoseHp(Mathf.FloorToInt(att));
				
				GameObject.Destroy(this.gameObject);
				DeadEffect();
			}

			break;
		case "Wall":
			if(b){
				// Ship-attacking, MOON and SICKLE weapons pass through walls.
				if(!attackship && mwt != MonsterWeaponType.MOON && mwt != MonsterWeaponType.SICKLE){
					EffectManager.initPref(EffectEnum.E_Firehit,this.transform.position);
					GameObject.Destroy(this.gameObject);
				}
			}
			break;
		case "superDefBuff":
			// A shield blocks "MonsterWeaponN"-tagged shots only when its name starts with
			// playerShip, and "MonsterWeapon"-tagged shots only when it starts with playerSuper.
			if(this.tag == "MonsterWeaponN" && c.gameObject.name.StartsWith("playerShip")){
				EffectManager.initPref(EffectEnum.E_Firehit,this.transform.position);
				GameObject.Destroy(this.gameObject);
			}
			if(this.tag == "MonsterWeapon" && c.gameObject.name.StartsWith("playerSuper")){
				EffectManager.initPref(EffectEnum.E_Firehit,this.transform.position);
				GameObject.Destroy(this.gameObject);
			}
			break;
		}
	}
	
	void OnTriggerStay2D(Collider2D c){
	}
	void OnCollisionEnter2D(Collision2D c){
		MonoBehaviour.print(c.transform.tag);
		// WIND is not destroyed on reaching the ground.
		if (mwt != MonsterWeaponType.WIND) {
			if (c.transform.tag == "Ground") {
				EffectManager.initPref (EffectEnum.E_Firehit, this.transform.position);
				GameObject.Destroy (this.gameObject);
			}
		} 
	}
	/// <summary>
	/// Clamped at zero; Update notices the death on its next frame.
	/// </summary>
	public void LoseHp(int value) {
		hp -= value;
		if (hp < 0) {
			hp = 0;
		}
	}
	void OnParticleCollision(GameObject other) {
	}
}
