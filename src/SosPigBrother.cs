/*
 * Plays a scripted cutscene frame by frame. Update polls flags and the integer
 * rockdogMovePathIndex. Each movement helper walks a character toward a target x, swaps its Spine
 * animation, and moves a state value on once a threshold is crossed. Coroutines add delays: some
 * show speech bubbles, others later set rockdogMovePathIndex, so the dog goes 0→1→2→3, then
 * 4→6→7→8→9→10. The wolf pack follows its own per-wolf paths once the leader arrives, and the last
 * wolf's arrival starts the dead pig and the airship. The scene ends by calling
 * UIControl.BeginUpdateMonster and destroying this object.
 */
using UnityEngine;
using System.Collections;
public class SosPigBrother : MonoBehaviour {
	/// <summary>
	/// Found by tag in Start; it becomes the parent of every speech bubble, and is the object told
	/// to begin monster updates when the scene ends.
	/// </summary>
	UIControl uicontrol;
	public SkeletonAnimation rockdog;
	public SkeletonAnimation rocksheep;
	public GameObject deadSheep;
	/// <summary>
	/// Units per second for the dog; raised to 3.5 when state 6 begins.
	/// </summary>
	float rockdogMoveSpeed = 3f;
	/// <summary>
	/// Dog state read by RockDogMove each frame. Values with no branch there (-1, 1, 3, 9) hold the
	/// dog still until a timer coroutine writes the next value.
	/// </summary>
	public int rockdogMovePathIndex;
	public SkeletonAnimation wolfLeader;
	public SkeletonAnimation wolfLeaderButtom;
	/// <summary>
	/// Walking speed of the wolves and leftward speed of the airship.
	/// </summary>
	float speed=2f;
	float speeddeadPigs =3.6f;

	public Transform pigBrother;
	/// <summary>
	/// Shared speed: the pig group moves at twice it, the retreating wolf leader at 1.5 times it
	/// (2.7), and balloons rise at it.
	/// </summary>
	float speedBrother = 1.8f;
	public Transform deadPig;
	public Transform shiBuKeDangTrans;

	public Rigidbody2D deadPigRigidbody2d;
	public GameObject deadPigbrother;
	public SkeletonAnimation[] wolfs;
	public SkeletonAnimation[] pigs;
	public SkeletonAnimation[] pigbrothersTai;
	public SkeletonAnimation[] wolfsdeads;
	public Transform airShip;
	bool isStartMove;
	bool isStartGoBack;
	bool isPigBrotherMove;
	bool isDeadPigMove;
	bool isAirShipBack;
	bool isallwolfsDead;
	bool ispigbrotherMoveBack;
	/// <summary>
	/// Seconds left for the pigs' return run; counted down by PigBrothersMoveBack, after which they
	/// keep running right even past x 11.
	/// </summary>
	float backmoveTimeLength = 13f;

	bool iswolfleaderButtomTalk;
	bool pigtalk;
	bool houtalk;
	bool niutalk;
	bool yangtalk;


	bool niutalkagain;
	bool checkHideplayerEffect = true;
	bool houtalkagain;
	/// <summary>
	/// Stays 0 until the pigs pass x 0, so that bubble is shown once.
	/// </summary>
	int talkIndex;

	/// <summary>
	/// Per-wolf x at which path A ends; also the x target of the descent on path B.
	/// </summary>
	float[] wolfsPathA;
	float[] wolfsPathB;
	/// <summary>
	/// Per-wolf progress, parallel to wolfs by index.
	/// </summary>
	badwolf[] badwolfs;

	GameObject e_smoke;
	GameObject talk;
	GameObject talkOjbCurrent;

	void Start () {
		talk = Resources.Load ("Prefabs/UI/talkInfo")as GameObject;
		uicontrol = GameObject.FindWithTag ("UIControl").GetComponent<UIControl> ();
		// Arrays are sized from wolfs, so wolfs must be filled in before Start runs.
		wolfsPathA=new float[wolfs.Length];
		wolfsPathB=new float[wolfs.Length];
		badwolfs=new badwolf[wolfs.Length];

		for (int i = 0; i < wolfs.Length; i++) {
			// Staggered stop points: wolf 0 stops past x 5, wolf 3 past x 2, so the pack spreads
			// out in a line.
			wolfsPathA [i] =5f-i;

			// badwolf is a struct, so fields are written through the array index; writing to a
			// local copy would leave the array unchanged. movePathIndex starts at 0, which puts
			// every wolf on path A.
			badwolfs [i].sa = wolfs [i];
			// Each wolf needs a child named Balloon, or FindChild returns null and this line
			// throws.
			badwolfs [i].balloon = wolfs [i].transform.FindChild ("Balloon").gameObject;
		}
		for (int i = 0; i < wolfs.Length; i++) {
			wolfsPathB [i] = 20-i;
		
		}
		GameManager.gameproduce = GameProduce.WAITTOSTART;

		e_smoke=Resources.Load("Effects/E_Smoke")as GameObject;
	}

	void Update () {
		// Removes the first role-change effect clone that appears, then stops searching so Find is
		// not run every frame.
		if (checkHideplayerEffect&&GameObject.Find("E_rolechange(Clone)")) {
			Destroy (GameObject.Find ("E_rolechange(Clone)").gameObject);
			checkHideplayerEffect = false;
		}

		// Holds the game in WAITTOSTART on every frame unless something has set AUTOMOVE.
		if (GameManager.gameproduce != GameProduce.AUTOMOVE) {
			GameManager.gameproduce = GameProduce.WAITTOSTART;
		}

		RockDogMove ();


		if (isStartMove) {
			
			// Each wolf runs the helper for its own stage; stage 3 falls to default, and the wolf
			// stays where it is.
			for (int i = 0; i < badwolfs.Length; i++) {

				switch (badwolfs [i].movePathIndex) {

				case 0:
					MoveToA (i);
					break;
				case 1:
					MoveToB (i);
					break;
				case 2:
					MoveToC (i);
					break;
				default:
					break;
				}

				
			}

		}

		// While the dog runs off (state 2), the wolf leader walks right at 3.6 along its own row.
		// Crossing x 6.5 sets isStartMove, which ends this block and starts the pack.
		if (rockdogMovePathIndex == 2 && !isStartMove) {
			
			Vector3 facing = new Vector3(8,wolfLeader.transform.position.y);
			Vector3 direction = (facing-wolfLeader.transform.position).normalized;

			if (wolfLeader.transform.position.x > 6.5f) {
				isStartMove = true;
				wolfLeader.transform.localScale = new Vector3 (1f, 1f, 1f);

				if (wolfLeader.state.GetCurrent (0).animation.name != "victory") {
					wolfLeader.state.SetAnimation (0, "victory", true);
				}
				StartCoroutine (CreatTalkObj (wolfLeader.transform.FindChild ("head"),"有只藏獒下山了！",0f));
				StartCoroutine (CreatTalkObj (wolfLeader.transform.FindChild ("head"),"兄弟们赶紧上！",3f));
			} else {
				wolfLeader.transform.position += direction * 3.6f * Time.deltaTime;
			}
		}
		if (isPigBrotherMove) {
			
		}
		if (isDeadPigMove) {
			DeadPigMove ();
		}
			
		if (airShip.gameObject.activeSelf ) {

			// Grows from zero (set by AirShipMove) by half a unit per second, so reaching full
			// size takes about two seconds.
			if (airShip.localScale.x < 1f) {
				airShip.localScale = new Vector3 (airShip.localScale.x + Time.deltaTime / 2f,airShip.localScale.y + Time.deltaTime / 2f);
			}

		}


		if (isAirShipBack) {
			airShip.position+=Vector3.left * speed * Time.deltaTime;
		}


		// The pig body launched by DeadPigMove starts the retreat once it is left of -0.2.
		// Destroying it makes Unity's null test fail, so this runs once.
		if (deadPigRigidbody2d != null) {
			if (deadPigRigidbody2d.transform.position.x < -0.2f) {
				isStartGoBack = true;
				isAirShipBack = true;
				Destroy (deadPigRigidbody2d.gameObject);
				
			} 
		}

		for (int i = 0; i < badwolfs.Length; i++) {
			// After BalloonFly destroys a balloon it compares equal to null, which ends that
			// balloon's flight.
			if (badwolfs [i].isOnGround&&badwolfs[i].balloon!=null) {
				BalloonFly (i);
			}
		}

		if (isStartGoBack) {
			if (wolfLeader.state.GetCurrent (0).animation.name != "run") {
				wolfLeader.state.SetAnimation (0, "run", true);
			}

			// The leader runs left at 1.5 × 1.8 = 2.7 units per second, with no stop point here.
			wolfLeader.transform.position+=Vector3.left * 1.5f * speedBrother * Time.deltaTime;
		}
			
		if (ispigbrotherMoveBack) {
			PigBrothersMoveBack ();
		}

	}

	/// <summary>
	/// Path A: walk right along the wolf's own row at speed 2 until past wolfsPathA[i], then play
	/// victory and switch to path B.
	/// </summary>
	void MoveToA(int i){

		if (badwolfs [i].movePathIndex == 0) {

			Vector3 facing = new Vector3(8,wolfs[i].transform.position.y);
			Vector3 direction = (facing-wolfs[i].transform.position).normalized;

			if (wolfs [i].transform.position.x > wolfsPathA [i]) {

				if (wolfs [i].state.GetCurrent (0).animation.name != "victory") {
					wolfs [i].state.SetAnimation (0, "victory", true);
				}
					
				badwolfs [i].movePathIndex = 1;
			
			} else {
				wolfs [i].transform.position += direction * speed * Time.deltaTime;
			}
		}
	}

	void MoveToB(int i){

		if (badwolfs [i].movePathIndex == 1) {

			// Descend toward (wolfsPathA[i], -5) under an active balloon. The test is y < -4.2, so
			// the wolf lands before reaching the target point.
			Vector3 facing = new Vector3(wolfsPathA [i],-5f);
			Vector3 direction = (facing-wolfs[i].transform.position).normalized;

			if (wolfs [i].transform.position.y < -4.2f) {

				badwolfs [i].movePathIndex = 2;
				// isOnGround hands the balloon over to BalloonFly in Update.
				badwolfs [i].isOnGround = true;

			} else {

				// talkindex going 0→1 makes wolves 1 and 3 speak once during the descent; wolf 3
				// speaks 0.5 s late.
				if (badwolfs [i].talkindex == 0) {
					if (i==1) {
						StartCoroutine(CreatTalkObj (wolfs[i].transform.FindChild("head"),"我有点恐高T_T",0f));
					} else if (i == 3) {
						StartCoroutine(CreatTalkObj (wolfs[i].transform.FindChild("head"),"谁来接住我？",0.5f));
					}
					badwolfs [i].talkindex=1;

				}

				wolfs [i].transform.position += direction * speed * Time.deltaTime;
				if (wolfs [i].state.GetCurrent (0).animation.name != "idle") {
					wolfs [i].state.SetAnimation (0, "idle", true);
				}

				if (!badwolfs [i].balloon.activeSelf) {
					badwolfs [i].balloon.SetActive(true);
				}

			}
		}
	
	}

	void MoveToC(int i){

		if (badwolfs [i].movePathIndex == 2) {

			if (wolfs [i].state.GetCurrent (0).animation.name != "run") {
				wolfs [i].state.SetAnimation (0, "run", true);
			}
			
			Vector3 facing = new Vector3(20,wolfs[i].transform.position.y);
			Vector3 direction = (facing-wolfs[i].transform.position).normalized;

			// Stops at x 16, short of the target x 20.
			if (wolfs [i].transform.position.x > 16f) {
				
				badwolfs [i].movePathIndex = 3;

				if (wolfs [i].state.GetCurrent (0).animation.name != "victory") {
					wolfs [i].state.SetAnimation (0, "victory", true);
				}

				// Only the last wolf's arrival starts the dead pig and the airship and removes the
				// whole pack.
				if (i == wolfs.Length - 1) {
					isDeadPigMove = true;
					AirShipMove ();
					// Called directly so the pig moves on this frame; after that, Update calls it
					// through isDeadPigMove.
					DeadPigMove ();

					for (int ii = 0; ii < wolfs.Length; ii++) {
						Destroy (wolfs[ii].gameObject);
					}
					
				}
			
			} else {
				
				wolfs [i].transform.position += direction * speed * Time.deltaTime;
				if (badwolfs [i].talkindex == 1) {

					if (i==0) {
						StartCoroutine(CreatTalkObj (wolfs[i].transform.FindChild("head"),"我闻到了小羊的香味！",0f));
					} else if (i == 2) {
						StartCoroutine(CreatTalkObj (wolfs[i].transform.FindChild("head"),"我要吃肉！",0f));
					}
					badwolfs [i].talkindex=2;

				}

			}
		
		}
	}

	void AirShipMove(){
		// Starts at zero scale so Update can grow it in.
		airShip.localScale = Vector3.zero;
		airShip.gameObject.SetActive (true);
	}

	/// <summary>
	/// State 8: shows the dead sheep, turns the dog to a negative x scale and runs it right. Past x
	/// 6 it parks in 9, idles the dog and the sheep, speaks, and 2.5 s later sets 10 for the final
	/// run.
	/// </summary>
	void RockDogComeBackToFight(){

		if (!deadSheep.activeSelf) {
			deadSheep.SetActive (true);
		}
		FaceToLeft (false);
		if (rockdog.state.GetCurrent (0).animation.name != "run") {
			rockdog.state.SetAnimation (0, "run", true);
		}
		Vector3 facing = new Vector3(20,rockdog.transform.position.y);
		Vector3 direction = (facing-rockdog.transform.position).normalized;

		if (rockdog.transform.position.x > 6f) {

			rockdogMovePathIndex = 9;

			if (rockdog.state.GetCurrent (0).animation.name != "idle") {
				rockdog.state.SetAnimation (0, "idle", true);
			}
			if (rocksheep.state.GetCurrent (0).animation.name != "pull_idle") {
				rocksheep.state.SetAnimation (0, "pull_idle", true);
			}
			
			StartCoroutine(CreatTalks (rockdog.transform.FindChild ("head2"), "我必须建立防御！", 0f,2f));
			StartCoroutine (waitToboAction (2.5f, () => {
				rockdogMovePathIndex = 10;
			}));

		} else {
			rockdog.transform.position += direction * rockdogMoveSpeed * Time.deltaTime;
		}
	}

	/// <summary>
	/// State 4: run right until past x 5. The first frame of arrival sets -1, so RockDogMove stops
	/// calling here. The four bubbles (at 0, 2, 4.5 and 6.8 s) and the 10 s switch to state 6 are
	/// therefore scheduled once.
	/// </summary>
	void RockDogAfterStudyComeBack(){

		FaceToLeft (false);
		Vector3 facing = new Vector3(15,rockdog.transform.position.y);
		Vector3 direction = (facing-rockdog.transform.position).normalized;

		if (rockdog.transform.position.x > 5f) {

			if (rockdog.state.GetCurrent (0).animation.name != "idle") {
				rockdog.state.SetAnimation (0, "idle", true);
			}

			if (rockdogMovePathIndex != -1) {
				rockdogMovePathIndex = -1;

				StartCoroutine(CreatTalks (rockdog.transform.FindChild ("head2"), "我回来啦！", 0f,1.5f));
				StartCoroutine(CreatTalks (rockdog.transform.FindChild ("head2"), "大伙快来听听我的音乐！", 2f,2.2f));

				StartCoroutine(CreatTalks (rockdog.transform.FindChild ("head2"), "什么？雪儿被狼抓走了！", 4.5f,2.2f));

				StartCoroutine(CreatTalks (rockdog.transform.FindChild ("head2"), "可恶！我一定会把她救回来！", 6.8f,2.5f));
			}
			StartCoroutine (waitToboAction(10f, () => {
				rockdogMovePathIndex = 6;
			}));
		} else {
			rockdog.transform.position += direction * rockdogMoveSpeed * Time.deltaTime;
		}
	}



	/// <summary>
	/// Shows the pig group and slides it left at 3.6 per second. The flags make each bubble fire
	/// once, and passing x -6 sets isallwolfsDead.
	/// </summary>
	void PigBrothersMove(){
		
		if (!ispigbrotherMoveBack) {

			if (!pigBrother.gameObject.activeSelf) {
				pigBrother.gameObject.SetActive (true);
			}

			pigBrother.position += Vector3.left * 2 * speedBrother * Time.deltaTime;

			if (!pigtalk) {
				StartCoroutine(CreatTalkObj (pigs[0].transform.FindChild("head"),"站住！",0f));
				pigtalk=true;
			}

			if (!houtalk) {
				StartCoroutine(CreatTalkObj (pigs[3].transform.FindChild("head"),"哪里跑！？",1f));
				houtalk=true;
			}
			if (pigBrother.position.x <- 6f&&!isallwolfsDead) {
				isallwolfsDead = true;
			}
		}
	}

	void PigBrothersMoveBack(){

		// Counts the 13 s budget down on every call.
		backmoveTimeLength = backmoveTimeLength - Time.deltaTime;


		if (!deadPigbrother.activeSelf) {
			deadPigbrother.SetActive (true);
		}

		foreach (SkeletonAnimation item in pigbrothersTai) {

			// Sets every member of pigbrothersTai to x scale -1 on each call.
			item.transform.localScale = new Vector3 (-1f, 1f, 1f);
		}

		// Pigs rest past x 11 only while time remains. Otherwise they run right at 3.6, so after
		// 13 s they carry on toward x 26.
		if (pigBrother.position.x > 11f&&backmoveTimeLength>0) {
			foreach (SkeletonAnimation item in pigs) {
				if (item.state.GetCurrent (0).animation.name != "idle") {
					item.state.SetAnimation (0, "idle", true);
				}
			}
			if (!niutalkagain) {
				StartCoroutine(CreatTalkObj (pigs[4].transform.FindChild("head"),"我们得建立防御！",0f));
				niutalkagain=true;
			}

			if (!houtalkagain) {
				StartCoroutine(CreatTalkObj (pigs[1].transform.FindChild("head"),"说得没错！",1.5f));
				houtalkagain=true;
			}
		
		} else {

			pigBrother.position += Vector3.right * 2 * speedBrother * Time.deltaTime;
			foreach (SkeletonAnimation item in pigs) {
				if (item.state.GetCurrent (0).animation.name != "run") {
					item.state.SetAnimation (0, "run", true);
				}
			}

		}

		if (pigBrother.position.x > 0&&talkIndex==0) {
			talkIndex = 1;
			StartCoroutine(CreatTalkObj (shiBuKeDangTrans,"我们势不可挡！",0f));
		
		
		}

		// End of scene: start monster updates and remove this director.
		if (pigBrother.position.x > 26f) {
			uicontrol.BeginUpdateMonster ();
			Destroy (gameObject);
		}

	}

	void DeadPigMove(){
		
		if (deadPig.position.x < -7f) {
			deadPig.gameObject.SetActive (false);
		}

		if (!deadPig.gameObject.activeSelf) {
			deadPig.gameObject.SetActive (true);
		}
			
		// Slides left at 3.6 per second on every frame while isDeadPigMove is set.
		deadPig.position += Vector3.left*speeddeadPigs*Time.deltaTime;

		if (!isPigBrotherMove) {
			// On the first frame left of x 15, the pig body goes to physics with an upward impulse
			// of 7, and 4 s later the dog is moved to state 4.
			if (deadPig.position.x < 15f&&!isPigBrotherMove) {
				isPigBrotherMove = true;
				deadPigRigidbody2d.isKinematic = false;
				deadPigRigidbody2d.AddForce (new Vector2 (0f, 7f), ForceMode2D.Impulse);

				StartCoroutine (waitToboAction(4f,() => {
					rockdogMovePathIndex = 4;
				}));
			}


		}
		if (!iswolfleaderButtomTalk) {
			
			StartCoroutine(CreatTalkObj (wolfLeaderButtom.transform.FindChild("head"),"呼叫空中支援！",0f));
			iswolfleaderButtomTalk=true;


		}

	}

	/// <summary>
	/// Detaches the balloon so it no longer follows the wolf, raises it at 1.8 per second, and
	/// destroys it above y 30.
	/// </summary>
	void BalloonFly(int index){

		if (badwolfs [index].balloon.transform.parent != null) {
			badwolfs [index].balloon.transform.parent = null;
		}
		badwolfs [index].balloon.transform.position += Vector3.up * speedBrother * Time.deltaTime;
		if (badwolfs [index].balloon.transform.position.y > 30f) {
			Destroy (badwolfs [index].balloon);
		}
	}

	void RockDogMove(){

		// State 0: walk left until x < 5.5, then idle and speak; 5 s later switch to 2. Setting 1
		// first stops this branch from running again while the timer waits.
		if (rockdogMovePathIndex == 0) {
			
			Vector3 facing = new Vector3(-10,rockdog.transform.position.y);
			Vector3 direction = (facing-rockdog.transform.position).normalized;

			if (rockdog.transform.position.x < 5.5f) {

				rockdogMovePathIndex = 1;

				if (rockdog.state.GetCurrent (0).animation.name != "idle") {
					rockdog.state.SetAnimation (0, "idle", true);
				}

				StartCoroutine(CreatTalks (rockdog.transform.FindChild ("head"), "我决定要成为一名音乐家！", 0f,2f));
				StartCoroutine(CreatTalks (rockdog.transform.FindChild ("head"), "再见了，雪山村！", 2.8f,2f));

				StartCoroutine (waitToboAction(5f,() => {
					rockdogMovePathIndex = 2;
				}));


			} else {
				rockdog.transform.position += direction * rockdogMoveSpeed * Time.deltaTime;
			}
		} else if (rockdogMovePathIndex == 2) {

			if (rockdog.state.GetCurrent (0).animation.name != "run") {
				rockdog.state.SetAnimation (0, "run", true);
			}
			Vector3 facing = new Vector3(-10,rockdog.transform.position.y);
			Vector3 direction = (facing-rockdog.transform.position).normalized;

			// Past x -5 the dog parks in 3 until DeadPigMove's timer sets 4.
			if (rockdog.transform.position.x <- 5f) {

				rockdogMovePathIndex = 3;

			} else {
				rockdog.transform.position += direction * rockdogMoveSpeed * Time.deltaTime;
			}
		} else if (rockdogMovePathIndex == 4) {
			
			RockDogAfterStudyComeBack ();


		} else if (rockdogMovePathIndex == 6) {
			// State 6: a faster run left with the x scale flipped back to positive; past x -5 it
			// moves on to 7.
			rockdogMoveSpeed = 3.5f;
			FaceToLeft (true);
			if (rockdog.state.GetCurrent (0).animation.name != "run") {
				rockdog.state.SetAnimation (0, "run", true);
			}
			Vector3 facing = new Vector3(-10,rockdog.transform.position.y);
			Vector3 direction = (facing-rockdog.transform.position).normalized;

			if (rockdog.transform.position.x <- 5f) {

				rockdogMovePathIndex = 7;

			} else {
				rockdog.transform.position += direction * rockdogMoveSpeed * Time.deltaTime;
			}
		} else if (rockdogMovePathIndex == 7) {

			// isallwolfsDead makes this start waitDead only once; -1 parks the dog until
			// waitDead's timer sets 8.
			if (!this.isallwolfsDead) {
				rockdogMovePathIndex = -1;
				this.isallwolfsDead = true;
				StartCoroutine (waitDead ());
			}

		
		} else if (rockdogMovePathIndex == 8) {
			RockDogComeBackToFight ();
		} else if (rockdogMovePathIndex == 10) {

			if (rockdog.state.GetCurrent (0).animation.name != "run") {
				rockdog.state.SetAnimation (0, "run", true);
			}
			
			if (rocksheep.state.GetCurrent (0).animation.name != "run") {
				rocksheep.state.SetAnimation (0, "run", true);
			}
			// State 10: the dog and the sheep play run and the dog moves right; past x 25 the
			// scene ends.
			Vector3 facing = new Vector3(30,rockdog.transform.position.y);
			Vector3 direction = (facing-rockdog.transform.position).normalized;
		


			if (rockdog.transform.position.x > 25f) {

				uicontrol.BeginUpdateMonster();
				Destroy(gameObject);


			} else {
				rockdog.transform.position += direction * rockdogMoveSpeed * Time.deltaTime;
			}
		}

	}
		


	/// <summary>
	/// Runs ac after tim seconds; used to move rockdogMovePathIndex on according to a timer.
	/// </summary>
	IEnumerator waitToboAction (float tim,System.Action ac){

		yield return new WaitForSeconds (tim);
		if (ac != null) {
			ac ();
		}

	}

	/// <summary>
	/// Launches each entry of wolfsdeads 0.9 s apart: it activates the wolf, loops dead_01 and
	/// queues dead_jump 0.5 s later, then gives it an impulse of (4, 8). The first four wolves also
	/// get a bubble.
	/// </summary>
	IEnumerator waitDead(){

		isallwolfsDead = true;
		int i = 0;
		
		while(i<wolfsdeads.Length) {
			wolfsdeads [i].gameObject.SetActive (true);
			wolfsdeads [i].state.SetAnimation (0, "dead_01", true);
			wolfsdeads [i].state.AddAnimation (0, "dead_jump", false, 0.5f);

			Rigidbody2D rig2d = wolfsdeads [i].transform.GetComponent<Rigidbody2D> ();

			rig2d.isKinematic = false;
			rig2d.AddForce (new Vector2 (4f, 8f), ForceMode2D.Impulse);


			if (i == 0) {
				StartCoroutine(CreatTalkObj (wolfsdeads[i].transform.FindChild("head"),"哎呦~我的屁股！",0f));
			} else if (i == 1) {
				StartCoroutine(CreatTalkObj (wolfsdeads[i].transform.FindChild("head"),"不是我干的",0f));
			} else if (i == 2) {
				StartCoroutine(CreatTalkObj (wolfsdeads[i].transform.FindChild("head"),"英雄饶命~",0f));
			} else if (i == 3) {
				StartCoroutine(CreatTalkObj (wolfsdeads[i].transform.FindChild("head"),"好讨厌的感觉啊！",0f));
			}



			yield return new WaitForSeconds (0.9f);

			// Timed from wolf 2: it launches at 1.8 s and its wait ends at 2.7 s, so the dog
			// enters state 8 at 5.7 s after waitDead starts.
			if (i == 2) {
				
				StartCoroutine (waitToboAction(3f,() => {
					rockdogMovePathIndex = 8;
				}));

			}

			// Smoke appears 0.7 s and removal comes 1.1 s after the wait, that is 1.6 s and 2.0 s
			// after launch. The smoke is parented to the wolf, so Destroy removes both.
			StartCoroutine (waitCreatE_Somke (i));
			StartCoroutine (DestroyWolf(wolfsdeads[i].gameObject));

			i++;
		}

	}

	IEnumerator waitCreatE_Somke(int i){

		yield return new WaitForSeconds (0.7f);
		GameObject effectsmoke = Instantiate (e_smoke) as GameObject;
		effectsmoke.transform.parent = wolfsdeads [i].transform;
		effectsmoke.transform.localPosition = Vector3.zero;

	}

	IEnumerator DestroyWolf(GameObject obj){
		yield return new WaitForSeconds (1.1f);
		Destroy (obj);
	}

	/// <summary>
	/// Waits, spawns the talk prefab, binds it to target, and parents it under UIControl.
	/// localScale is reset because setting parent keeps the world scale.
	/// </summary>
	IEnumerator CreatTalkObj(Transform target, string str, float timer){
		
		yield return new WaitForSeconds (timer);

		GameObject initobj = Instantiate (talk) as GameObject;
		initobj.GetComponent <TalkInfoUI>().SetValue (target, str);
		initobj.transform.parent = uicontrol.transform;
		initobj.transform.localScale = Vector3.one;
		initobj.SetActive (true);
	}

	/// <summary>
	/// Same as CreatTalkObj, but it also sets the prefab's DestroySelf time to waitdestroytime, so
	/// the prefab needs both components.
	/// </summary>
	IEnumerator CreatTalks(Transform target, string str, float starttalktime,float waitdestroytime){

		yield return new WaitForSeconds (starttalktime);

		GameObject initobj = Instantiate (talk) as GameObject;
		TalkInfoUI talkuii=initobj.GetComponent <TalkInfoUI>();
		talkuii.SetValue (target, str);
		DestroySelf ds = initobj.GetComponent <DestroySelf>();
		ds.time = waitdestroytime;
		initobj.transform.parent = uicontrol.transform;
		initobj.transform.localScale = Vector3.one;
		initobj.SetActive (true);


	}

	/// <summary>
	/// Flips only when the sign differs from the one asked for: true leaves the x scale positive,
	/// false leaves it negative, and the magnitude is kept.
	/// </summary>
	void FaceToLeft (bool changedirect)
	{
		if (changedirect) {
			if (rockdog.transform.localScale.x < 0) {
				rockdog.transform.localScale = new Vector3 (-1f * rockdog.transform.localScale.x, rockdog.transform.localScale.y, rockdog.transform.localScale.z);
			}
		} else {
			if (rockdog.transform.localScale.x > 0) {
				rockdog.transform.localScale = new Vector3 (-1f * rockdog.transform.localScale.x, rockdog.transform.localScale.y, rockdog.transform.localScale.z);
			}
		}
	}

	/// <summary>
	/// Per-wolf state: movePathIndex runs 0 to 3 (paths A, B, C, then done), and talkindex runs 0
	/// to 2 to track which bubbles have been spoken.
	/// </summary>
	struct badwolf{
		public SkeletonAnimation sa;
		public int movePathIndex;
		public GameObject balloon;

		public bool isOnGround;
		public int talkindex;


	}

}
