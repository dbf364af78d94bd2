/*
 * Plays the character on GameManager.playerObj2p as a computer opponent in the AIFLGHT mode by
 * setting the shared GameManager.up, down and ok flags rather than moving anything itself. Each
 * frame Update casts three horizontal lines ahead of the gun; a line hit can lead to HitCheck,
 * which presses ok (fire) at once or after a delay set by the AIGrade row. When nothing is being
 * fired at, timers roll random up or down moves and, now and then, switch to a phase that fires at
 * the Player tag. Coroutines clear the stopFindMoster, shotP1 and isNeedAcoid flags again after
 * fixed or random waits. A trigger hit from MonsterWeapon can override all of this with a 0.4 s
 * dodge.
 */
using UnityEngine;
using System.Collections;

public class AIContrl : MonoBehaviour
{
    public Transform player;

    /// <summary>
    /// Difficulty row for GameManager.pvpCurrentAIRank; its delayShoot, delayTimeLeft/Right and
    /// avoidRate fields drive firing delay and dodging.
    /// </summary>
    private AIGrade aiGrade;
    private Shoot shoot;
    private PlayerAttribute playerattribute;
    /// <summary>
    /// Results of the three parallel linecasts; only the middle one, hit, is checked for a
    /// transform and tag.
    /// </summary>
    RaycastHit2D hitUp;
    RaycastHit2D hit;
    RaycastHit2D hitDown;

    private float thinkTime;
    private float nextThinkTime;
    private int ranMove;
    private bool startThink;

    /// <summary>
    /// Linecast length in world units, 12 to 19; negative when GameManager.pvpChangeStance flips
    /// the facing.
    /// </summary>
    private int ranTargetDis;

    private float nextSleepTime;
    private float gameRecodTime;
    private bool isSleep;

    private float shootAddo;
    private float delayShootAddo;
    private float delayShootRrcodTime;

    private bool avoidUp;
    private bool isNeedAcoid = true;

    private float slowTime;
    private bool isSlow;
    private bool startRecordSlow;

    private float minMoveTime;
    private float nextMinMoveTime;
    private bool moveOver;

    private bool KillMosnter;

    private float startTime;

    private float findMosnterTime;
    /// <summary>
    /// Seconds until the first choice between the Player-firing phase and a forced move; later
    /// rolls give 4 to 6.
    /// </summary>
    private float nextStopFindMosnterTime = 3;
    private bool stopFindMoster;
    /// <summary>
    /// True during the phase in which a Player-tagged hit also triggers HitCheck.
    /// </summary>
    private bool shotP1;
    private bool overWaitShot = true;
    private bool canRelive = true;

    LayerMask mask;
    bool startKillShotP1;

    // Use this for initialization
    void Start()
    {
        shoot = GameManager.playerObj2p.GetComponent<Shoot>();
        playerattribute = GameManager.playerObj2p.GetComponent<PlayerAttribute>();

        // Linecasts only report colliders on the Balloon and Water layers.
        mask = (1 << LayerMask.NameToLayer("Balloon")) | (1 << LayerMask.NameToLayer("Water"));

        if (GameManager.gamemode == GameMode.AIFLGHT)
        {
            if (!GameManager.pvpChangeStance)
            {
                ranTargetDis = Random.Range(12, 20);
            }
            else
            {
                ranTargetDis = -Random.Range(12, 20);
            }
        }

        // Integer Random.Range excludes the maximum, so this gives 5, 6 or 7 seconds before the
        // first re-roll of ranMove.
        nextThinkTime = Random.Range(5, 8);
        nextMinMoveTime = Random.Range(0.3f, 0.6f);
        startTime = Random.Range(2, 6);
        // Nothing in Update reacts until StartThink sets startThink after the 2 to 5 second
        // startTime.
        StartCoroutine(StartThink());

        aiGrade = Global.foodielocation.getAIGradeinfo(GameManager.pvpCurrentAIRank);
        moveOver = true;
        stopFindMoster = false;
        overWaitShot = true;
        startKillShotP1 = false;

        KillMosnter = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.gamemode == GameMode.AIFLGHT)
        {
            // When the touch buttons are shown, auto fire is switched off so firing depends on the
            // ok flag set by HitCheck.
            shoot.autoShoot = !GameManager.showFightTouchButtons;
			AICheckRelive();
			
			if (isNeedAcoid)
			{
				if (startThink && !isSleep)
				{
					// Start points are shifted 0.5 along x from shootPos, and all three end at the
					// same point ranTargetDis ahead at the gun's height.
					hitUp = Physics2D.Linecast(shoot.shootPos.position + new Vector3(0.5f, 0, 0), new Vector2(shoot.shootPos.position.x + ranTargetDis, shoot.shootPos.position.y), mask.value);
					hit = Physics2D.Linecast(shoot.shootPos.position, new Vector2(shoot.shootPos.position.x + ranTargetDis, shoot.shootPos.position.y), mask.value);
					hitDown = Physics2D.Linecast(shoot.shootPos.position - new Vector3(0.5f, 0, 0), new Vector2(shoot.shootPos.position.x + ranTargetDis, shoot.shootPos.position.y), mask.value);
					if (hit || hitDown || hitUp)
					{
						// moveOver is set true at Start and by the move timers, so this mostly
						// tests whether the middle line hit a collider.
						if (moveOver && hit.transform)
						{
							if (hit.transform.tag == "Monster")
							{
								shotP1 = false;
								if (KillMosnter)
								{
									HitCheck();
									moveOver = true;
									GameManager.up = false;
									GameManager.down = false;
									return;
								}

							}

							// 51 to 99 of 0 to 99, a 49% chance each frame to fire at whatever is
							// hit and to re-enable firing at monsters.
							int randogVal = UnityEngine.Random.Range(0, 100);
							if (randogVal > 50)
							{
								KillMosnter = true;
								HitCheck();
								moveOver = true;
								GameManager.up = false;
								GameManager.down = false;
								return;
							}
							else if (hit.transform.tag == "Balloon")
							{
								shotP1 = false;
								KillMosnter = false;
								HitCheck();
								GameManager.up = false;
								GameManager.down = false;
							}
							else if (hit.transform.tag == "Energy")
							{
								HitCheck();
							}
							else if (shotP1 && hit.transform.tag == "Player")
							{
								HitCheck();

								// startKillShotP1 makes StopShotP1 start only once per
								// Player-firing phase.
								if (startKillShotP1)
								{
									startKillShotP1 = false;
									StartCoroutine(StopShotP1());
								}

							}
						}
					}



					// stopFindMoster is set by HitCheck for 0.1 s after each shot and for 1 to 3 s
					// in the Player-firing phase, pausing all movement logic below.
					if (!stopFindMoster)
					{
						findMosnterTime += Time.deltaTime;
						if (findMosnterTime >= nextStopFindMosnterTime)
						{
							int chaceVal = UnityEngine.Random.Range(0, 100);
							if (chaceVal > 50)
							{
								shotP1 = true;
								startKillShotP1 = true;
								stopFindMoster = true;
							}
							else
							{
								// 30 falls in the down branch below (ranMove 50 or less) and 80 in
								// the up branch.
								if (GameManager.playerObj.transform.localPosition.y > GameManager.playerObj2p.transform.localPosition.y)
								{
									ranMove = 30;
								}
								else
								{
									ranMove = 80;
								}
							}


							findMosnterTime = 0;
							nextStopFindMosnterTime = Random.Range(4, 7);
						}


						if (slowTime >= nextSleepTime)
						{
							isSlow = false;
							slowTime = 0;
							startRecordSlow = false;
						}

						if (!isSlow)
						{
							thinkTime += Time.deltaTime;
							// Re-rolls the move direction and opens a slow window; nextThinkTime
							// then becomes 1 to 2 s.
							if (thinkTime >= nextThinkTime)
							{
								thinkTime = 0;

								nextThinkTime = GetNextThinkTime();

								isSlow = true;
								startRecordSlow = true;

								ranMove = Random.Range(0, 100);
								moveOver = true;
								minMoveTime = 0;
							}

							minMoveTime += Time.deltaTime;
							if (minMoveTime > nextMinMoveTime)
							{
								moveOver = true;
							}

							GameManager.ok = false;
							// Direction flags are rewritten only every tenth frame, so a choice
							// holds for at least that long.
							if (Time.frameCount % 10 == 0)
							{
								if (ranMove > 50)
								{
									// At the top limit a new ranMove is rolled, but up stays
									// pressed for this frame; the bottom limit below works the
									// same way.
									if (player.localPosition.y >= 2.48f)
									{
										ranMove = Random.Range(0, 100);
									}
									GameManager.up = true;
									GameManager.down = false;
								}
								else
								{
									if (player.localPosition.y <= -1.5f)
									{
										ranMove = Random.Range(0, 100);
									}
									GameManager.down = true;
									GameManager.up = false;
								}
							}
						}
						else
						{
							if (startRecordSlow)
							{
								slowTime += Time.deltaTime;

							}
						}
					}
				}
			}
			else
			{
				// During a dodge the chosen direction is held every frame until StopThinkTime
				// restores isNeedAcoid after 0.4 s.
				if (avoidUp)
				{
					GameManager.up = true;
					GameManager.down = false;
				}
				else
				{
					GameManager.down = true;
					GameManager.up = false;
				}
			}
        }

    }

	private void AICheckRelive()
	{
		if (GameManager.testMode && Input.GetKeyDown(KeyCode.Y))
		{
			playerattribute.hp = 0;
		}

		// canRelive is never set back in this class, so each component makes at most one revive
		// roll.
		if (playerattribute && playerattribute.hp <= 0 && canRelive  && GameManager.totalGameTime >= 5)
		{
			canRelive = false;

			// Range(0, 11) yields 0 to 10, so 0, 1 or 2 gives a 3 in 11 chance of reviving after 2
			// to 5 s.
			int chaceVal = UnityEngine.Random.Range(0, 11);
			if (chaceVal <= 2)
			{
				StartCoroutine(WaitRelive(Random.Range(2f, 5f)));
			}
			
		}
	}

	IEnumerator WaitRelive(float tim)
	{
		yield return new WaitForSeconds(tim);

		playerattribute.Relive();
        GameManager.VortexBig(new Vector2(5,0), GameManager.playerObj2p.GetComponent<PlayerAnimation>().controller);
	}

    /// <summary>
    /// Releases the held direction (up first if both are set), then presses ok either now or after
    /// a delay depending on aiGrade.
    /// </summary>
    void HitCheck()
    {
        if (GameManager.showFightTouchButtons)
        {
            shoot.autoShoot = false;
        }
        if (GameManager.up)
        {

            GameManager.up = false;
        }
        else if (GameManager.down)
        {

            GameManager.down = false;
        }

        shootAddo = Random.Range(0, 100);
        // Example: with delayShoot 30, rolls 31 to 99 (69 of 100) take the delayed path.
        if (shootAddo > aiGrade.delayShoot)
        {
            delayShootAddo = Random.Range(aiGrade.delayTimeLeft * 0.1f, aiGrade.delayTimeRight * 0.1f);
            // HitCheck runs once per frame while a target stays in line, so this sums frame times
            // until the freshly rolled delay of delayTimeLeft to delayTimeRight tenths of a second
            // is reached.
            delayShootRrcodTime += Time.deltaTime;

            if (delayShootRrcodTime >= delayShootAddo)
            {
                GameManager.ok = true;
                stopFindMoster = true;
                StartCoroutine(StartFindMosnter(0.1f));
                delayShootRrcodTime = 0;
            }

        }
        else
        {
            GameManager.ok = true;
            stopFindMoster = true;
            StartCoroutine(StartFindMosnter(0.1f));
        }
    }


    void MoveTimeReocd()
    {
        minMoveTime += Time.deltaTime;
        if (minMoveTime > nextMinMoveTime)
        {
            moveOver = true;
        }
    }

    float GetNextThinkTime()
    {
        // Also re-rolls the minimum move time to 0.5 to 0.75 s as a side effect.
        nextMinMoveTime = Random.Range(0.5f, 0.75f);

        return Random.Range(1f, 2f);

    }

    void FixedUpdate()
    {
    }
    public void Shootflyweapon()
    {
    }

    IEnumerator StartThink()
    {
        yield return new WaitForSeconds(startTime);
        startThink = true;
    }

    IEnumerator StartFindMosnter(float time)
    {
        // overWaitShot is false only during the 0.1 s pause after a shot.
        overWaitShot = false;
        yield return new WaitForSeconds(time);
        stopFindMoster = false;
        overWaitShot = true;
    }

    IEnumerator StopShotP1()
    {
        // Integer range, so the Player-firing phase lasts 1, 2 or 3 seconds.
        yield return new WaitForSeconds(Random.Range(1, 4));

        stopFindMoster = false;
        shotP1 = false;
    }



    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.tag == "MonsterWeapon")
        {
            int rogVal = UnityEngine.Random.Range(0, 100);
            // Example: avoidRate 40 dodges on rolls 0 to 50, 51 of 100.
            if (rogVal - 10 <= aiGrade.avoidRate)
            {
                // Dodges down when at or above y 0.8, otherwise up.
                if (transform.position.y >= 0.8f)
                {
                    avoidUp = false;
                }
                else
                {
                    avoidUp = true;
                }

                isNeedAcoid = false;
                StartCoroutine(StopThinkTime());
            }
        }
    }

    IEnumerator StopThinkTime()
    {
        yield return new WaitForSeconds(0.4f);
        isNeedAcoid = true;
    }

}
