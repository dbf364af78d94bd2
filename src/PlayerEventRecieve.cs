/*
 * Moves a player up and down between two limit transforms and drives GameControl's wheel direction
 * and a looping rope sound while it moves. Input comes from the keyboard, joystick axes, on-screen
 * button callbacks or GameManager flags. FixedUpdate first ends any timed confusion or slowdown
 * and sets the speed from the slowdown state. It then hands off to P1Control or P2Control
 * according to the PlayerAnimation controller. Those methods turn input into the static press
 * flags, swapping up and down while confused, and then move the transform from those flags.
 */
using UnityEngine;

public class PlayerEventRecieve : MonoBehaviour {	
	public Transform LimitUp,LimitDown;
	public float upDownSpeed = 1.6f;
	public bool autoShoot;
	/// <summary>
	/// These are static, so every instance of this component reads and writes the same four flags.
	/// The P1 pair is driven by P1Control and the button callbacks, and the P2 pair by P2Control.
	/// </summary>
	public static bool PressUp1P = false,PressDown1P = false;
	public static bool PressUp2P, PressDown2P;
	/// <summary>
	/// These hold the state of the on-screen buttons. P1Control treats them like a held key on
	/// every physics step until ReleaseUp or ReleaseDown clears them.
	/// </summary>
	bool hasPressUpBtn,hasPressDownBtn;
	
	private GameControl gamecontrol;
	private PlayerAnimation animationcontrol;
	private PlayerAttribute playeratrribute;

	public bool confused;
	private bool slowdown;
	/// <summary>
	/// These hold the Time.time at which each effect last started. FixedUpdate ends the effect once
	/// more than 5 seconds have passed since then.
	/// </summary>
	private float confusedtime;
	private float slowdowntime;
	
	public GameObject confusedEffect;
	public GameObject slowdownEffect;
	
	private string log = string.Empty;
	void Start () {
		gamecontrol = GameObject.FindWithTag("GameControl").GetComponent<GameControl>();
		animationcontrol = GetComponent<PlayerAnimation> ();
		playeratrribute = GetComponent<PlayerAttribute> ();
		if(GameManager.gamemode == GameMode.AIFLGHT){
			// AIFLGHT lowers the bottom limit to y = -1.5. The two-argument Vector3 constructor
			// also sets its z to 0.
			LimitDown.position = new Vector3 (LimitDown.position.x, -1.5f);
		}
	}

	void FixedUpdate(){
		// Confusion ends more than 5 seconds after the last Confused call. All four static flags
		// are cleared so that no inverted press stays set when the mapping flips back.
		if(Time.time - confusedtime > 5){
			if(confused){
				PressUp2P = PressDown2P = PressDown1P = PressUp1P = false;
				confused = false;

				if (confusedEffect) {
					confusedEffect.SetActive (false);
				}
			}
		}
		if(Time.time - slowdowntime > 5){
			if(slowdown){
				slowdown = false;
				if(slowdownEffect){
					slowdownEffect.SetActive(false);
				}
			}
		}

		// This is rewritten every step, so it replaces the inspector value of upDownSpeed: 1.5
		// while slowed and 3.5 otherwise.
		if(slowdown){
			upDownSpeed = 1.5f;
		}else{
			upDownSpeed = 3.5f;
		}
		switch(animationcontrol.controller){
		case JoyControl.P1:
			P1Control();
			break;
		case JoyControl.P2:
			P2Control();
			
			break;
		
		}
	}
	
	void OnGUI(){
	}
	private void P1Control()
	{
		// Input and movement run only while the game is GAMING or GAMEOVER. In any other state the
		// outer else stops the wheel and pauses the rope sound.
		if (GameManager.gameproduce == GameProduce.GAMING || GameManager.gameproduce == GameProduce.GAMEOVER) {
			bool leftAxis = false;
			bool rightAxis = false;
			// P1 ignores Axis 2 in INFINITE2P and LOCALFLGHT, while P2Control reads the same axis
			// in every mode except AIFLGHT. A value above 0.1 counts as up and one below -0.1 as
			// down.
			if(GameManager.gamemode != GameMode.INFINITE2P && GameManager.gamemode != GameMode.LOCALFLGHT){			
				if(Input.GetAxisRaw("Axis 2") > 0.1){
					leftAxis = true;
				}
				if(Input.GetAxisRaw("Axis 2") < -0.1){
					rightAxis = true;
				}
			}

			//arrow up key
			if ((Input.GetKey (KeyCode.UpArrow) || Input.GetAxis ("Axis 6") < -0.2f || hasPressUpBtn || leftAxis)) {
				//confusd时代表按键反向
				if (confused) {
					PressDown1P = true;
				} else {
					PressUp1P = true;
				}
				log = "uparrow";
			}else{
				// Down input is only examined when no up input is present, so holding both moves
				// the player up. Axis 6 below -0.2 counts as up and above 0.2 as down.
				if (confused) {
					PressDown1P = false;
				} else {
					PressUp1P = false;
				}
				//arrow down key
				if (Input.GetKey (KeyCode.DownArrow) || Input.GetAxis ("Axis 6") > 0.2f || hasPressDownBtn || rightAxis) {
					if (confused) {
						PressUp1P = true;
					} else {
						PressDown1P = true;
					}
					log = "downarrow";
				}else{
					if (confused) {
						PressUp1P = false;
					} else {
						PressDown1P = false;
					}
					log = string.Empty;
				}
			}
			// Movement needs hp above 0. Up is checked first, so if both flags are set the player
			// rises. Inside FixedUpdate, Time.deltaTime is the fixed step: at 0.02 s and speed
			// 3.5, each step moves 0.07 units, and the position is clamped back to LimitUp if it
			// overshoots.
			if(PressUp1P && playeratrribute.hp > 0){
				if(transform.position.y < LimitUp.position.y){
					transform.Translate(0,1*Time.deltaTime * upDownSpeed,0);
					if(transform.position.y > LimitUp.position.y){
						transform.position = new Vector2(transform.position.x,LimitUp.position.y);
					}
					// The wheel is set to RIGHT while rising and LEFT while sinking. It is set to
					// NONE whenever the player does not move, including when resting on a limit.
					gamecontrol.SetwheelDir(Dir.RIGHT);
					// The looping rope clip starts only if nothing is already playing, so it is
					// not restarted each step. Every path that does not move the player pauses it.
					if(!audio.isPlaying){
						audio.clip = SoundsManager.getByName("rope");
						audio.loop = true;
						audio.Play();
					}
				}else{
					gamecontrol.SetwheelDir(Dir.NONE);
					if(audio.isPlaying){
						audio.Pause();
					}
				}
			}else if(PressDown1P && playeratrribute.hp > 0){
				if(transform.position.y > LimitDown.position.y){
					transform.Translate(0,-1*Time.deltaTime * upDownSpeed,0);
					if(transform.position.y < LimitDown.position.y){
						transform.position = new Vector2(transform.position.x,LimitDown.position.y);
					}
					gamecontrol.SetwheelDir(Dir.LEFT);
					if(!audio.isPlaying){
						audio.clip = SoundsManager.getByName("rope");
						audio.loop = true;
						audio.Play();
					}
				}else{
					gamecontrol.SetwheelDir(Dir.NONE);
					if(audio.isPlaying){
						audio.Pause();
					}
				}
			}else{
				gamecontrol.SetwheelDir(Dir.NONE);
				if(audio.isPlaying){
					audio.Pause();
				}
			}
		}else {
			gamecontrol.SetwheelDir(Dir.NONE);
			if(audio.isPlaying){
				audio.Pause();
			}
		}
	}
	private void P2Control()
	{
		if (GameManager.gameproduce == GameProduce.GAMING || GameManager.gameproduce == GameProduce.GAMEOVER) {
			// In AIFLGHT only the GameManager up and down flags are read. Other modes also accept
			// Axis 2 and the W and S keys.
			if(GameManager.gamemode != GameMode.AIFLGHT){
				if (GameManager.up || Input.GetAxisRaw("Axis 2") > 0.1 || Input.GetKey (KeyCode.W)) {
					if (confused) {
						PressDown2P = true;
					} else {
						PressUp2P = true;
					}
				}else {
					if(confused){
						PressDown2P = false;
					}else{
						PressUp2P = false;
					}
				}
				
				// Unlike P1Control, up and down are evaluated independently here, so both flags
				// can be set at once. The movement code below then favours up.
				if (GameManager.down || Input.GetAxisRaw("Axis 2") < -0.1 || Input.GetKey (KeyCode.S)) {
					if (confused) {
						PressUp2P = true;
					} else {
						PressDown2P = true;
					}
				}else{
					if(confused){
						PressUp2P = false;
					}else{
						PressDown2P = false;
					}
				}
			}else{
				if (GameManager.up) {
					if (confused) {
						PressDown2P = true;
					} else {
						PressUp2P = true;
					}
				}else {
					if(confused){
						PressDown2P = false;
					}else{
						PressUp2P = false;
					}
				}
				
				if (GameManager.down) {
					if (confused) {
						PressUp2P = true;
					} else {
						PressDown2P = true;
					}
				}else{
					if(confused){
						PressUp2P = false;
					}else{
						PressDown2P = false;
					}
				}
			}
			
			// Movement, clamping, wheel and sound are handled the same way as in P1Control, driven
			// by the P2 flags.
			if(PressUp2P && playeratrribute.hp > 0){
				if(transform.position.y < LimitUp.position.y){
					transform.Translate(0,1*Time.deltaTime * upDownSpeed,0);
					if(transform.position.y > LimitUp.position.y){
						transform.position = new Vector2(transform.position.x,LimitUp.position.y);
					}
					gamecontrol.SetwheelDir(Dir.RIGHT);
					if(!audio.isPlaying){
						audio.clip = SoundsManager.getByName("rope");
						audio.loop = true;
						audio.Play();
					}
				}else {
					gamecontrol.SetwheelDir(Dir.NONE);
					if(audio.isPlaying){
						audio.Pause();
					}
				}
			}else if(PressDown2P && playeratrribute.hp > 0){
				if(transform.position.y > LimitDown.position.y){
					transform.Translate(0,-1*Time.deltaTime * upDownSpeed,0);
					if(transform.position.y < LimitDown.position.y){
						transform.position = new Vector2(transform.position.x,LimitDown.position.y);
					}
					gamecontrol.SetwheelDir(Dir.LEFT);
					if(!audio.isPlaying){
						audio.clip = SoundsManager.getByName("rope");
						audio.loop = true;
						audio.Play();
					}
				}else {
					gamecontrol.SetwheelDir(Dir.NONE);
					if(audio.isPlaying){
						audio.Pause();
					}
				}
			}else{
				gamecontrol.SetwheelDir(Dir.NONE);
				if(audio.isPlaying){
					audio.Pause();
				}
			}
		}else {
			gamecontrol.SetwheelDir(Dir.NONE);
			if(audio.isPlaying){
				audio.Pause();
			}
		}
	}
	
	public void MoveUp(){
		// Writes the flag that matches the current confusion state; P1Control then remaps it
		// each step through hasPressUpBtn.
		if(!PressUp1P && !hasPressUpBtn){
			hasPressUpBtn = true;
			if (confused) {
				PressDown1P = true;
			} else {
				PressUp1P = true;
			}
			AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.towerselect), 
			                                          transform.position);
		}
	}
	
	/// <summary>
	/// This clears the button flag and PressUp1P. The next P1Control step rebuilds the flags from
	/// whatever inputs remain.
	/// </summary>
	public void ReleaseUp(){
		hasPressUpBtn = false;
		PressUp1P = false;
	}
	public void MoveDown(){
		// This sets the button flag and PressDown1P and plays the select sound once per press. The
		// call is ignored while PressDown1P is already set.
		if(!PressDown1P){
			hasPressDownBtn = true;
			PressDown1P= true;
			AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.towerselect), 
			                                          transform.position);
		}
	}
	
	public void ReleaseDown(){
		hasPressDownBtn = false;
		PressDown1P = false;
	}
	
	public void ChooserightRole(){
		animationcontrol.chooserightRole ();
	}
	
	public void ChooseLeftRole(){
		animationcontrol.chooseleftRole ();
	}
	
	public void Confused(){
		// Calling this again while confused restarts the 5-second window from now.
		confusedtime = Time.time;
		confused = true;
		if(confusedEffect){
			confusedEffect.SetActive (true);
		}
	}
	
	public void SlowDown(){
		// A repeated call likewise restarts the 5-second slowdown.
		slowdowntime = Time.time;
		slowdown = true;
		if(slowdownEffect){
			slowdownEffect.SetActive (true);
		}
	}
}
