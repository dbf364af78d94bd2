/*
 * End-of-game result panel. On a won level-mode game Start sets the first mission's text from the
 * map type, and on a loss it shows the weapon, role and pet used. setValue fills in coins, points
 * and the two extra missions, and counts one star plus one per achieved extra mission.
 * MissionLogic then marks each mission complete or incomplete and activates that many star
 * objects. The panel indexes three missions and up to three stars.
 */
using UnityEngine;
using System.Collections;

public class winGamePanel : MonoBehaviour {
  public ParticleSystem winallstarFx;
  public UILabel pointLabel;
  public UILabel coinLabel;
  public GameObject[] stars;
  public GameMissionUI[] missions;
  public UISprite currentUseRoel;

  public SkeletonAnimation weaponAnima;
  public SkeletonAnimation[] roleAnimaArr;
  public SkeletonAnimation[] petAnimaArr;
  /// <summary>
  /// Starts at 1 because the first mission is always marked complete; setValue adds up to 2 more,
  /// for 1 to 3 stars.
  /// </summary>
  int starCount = 1;
  GameControl gamecontrol;
  void Awake()
  {
    gamecontrol = GameObject.FindWithTag("GameControl").GetComponent<GameControl>();

  }
  // Use this for initialization
  void Start () {
    // The first mission's text changes only for won level-mode games, and only for these three map
    // types.
    if ((int)GameManager.gamemode == (int)GameMode.LEVEL && GameManager.gameresult == GameResult.WIN)
    {
      switch (GameManager.maptype)
      {
        case MapType.UP:
          missions[0].setNote("阻止敌人运走宝藏");
          break;
        case MapType.DOWN:
          missions[0].setNote("抵御敌人的进攻");
          break;
        case MapType.BOSS:
          missions[0].setNote("战胜敌人");
          break;
      }
    }
    if (GameManager.gameresult == GameResult.LOSE)
    {
      ShowWeaponSpine(GameManager.nowWeaponID);
      ShowCurrentRole(Global.savedata.account.role);
      ShowCurrentPet(Global.savedata.account.pet);
    }
  }

  public void setValue(int point, string note2, bool ok2, string progress2, float fillper2, string iconname2, string note3, bool ok3, string progress3, float fillper3, string iconname3, int coin)
  {
    // Looks the controller up again if setValue runs before Awake has found it.
    if(gamecontrol == null)
    {
      gamecontrol = GameObject.FindWithTag("GameControl").GetComponent<GameControl>();
    }
    // The coin text comes from GameControl, not from the coin argument; positive counts get a plus
    // sign, while zero or negative counts show as they are.
    coinLabel.text = gamecontrol.currentLevelGetCionNumber > 0 ? "+" + gamecontrol.currentLevelGetCionNumber : gamecontrol.currentLevelGetCionNumber + string.Empty;
    pointLabel.text = point + string.Empty;
    if (ok2)
    {
      starCount++;
    }
    if (ok3)
    {
      starCount++;
    }
    missions[1].setNote(note2);
    missions[2].setNote(note3);
    missions[1].setProgress(progress2, fillper2);
    missions[2].setProgress(progress3, fillper3);
    missions[1].setIcon(iconname2);
    missions[2].setIcon(iconname3);
    // For example, ok2 true and ok3 false gives starCount 2: missions 0 and 1 complete, mission 2
    // incomplete, and stars 0 and 1 shown.
    MissionLogic(ok2,ok3);
  }

  public void SetLoseGameValue(int point, string note2, bool ok2, string note3, bool ok3)
  {

  }
  IEnumerator missionLogic(bool ok2, bool ok3)
  {
    missions[0].complete();
    if (ok2)
    {
      missions[1].complete();
    }
    if (ok3)
    {
      missions[2].complete();
    }
    for (int i = 0; i < starCount; i++)
    {
      stars[i].SetActive(true);
      // Yields between stars so they switch on over successive frames.
      yield return new WaitForSeconds(0);
    }
  }

  /// <summary>
  /// 评星关卡完成图标解锁
  /// </summary>
  /// <param name="ok2"></param>
  /// <param name="ok3"></param>
  void MissionLogic(bool ok2, bool ok3) {
    missions[0].complete();
    if (ok2)
    {
      missions[1].complete();
    }
    else
    {
      missions[1].Incomplete();
    }
    if (ok3)
    {
      missions[2].complete();
    }
    else
    {
      missions[2].Incomplete();
    }
    // Every star switches on in the same frame.
    for (int i = 0; i < starCount; i++)
    {
      stars[i].SetActive(true);
    }

  }

  public void playStarSound()
  {
    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.combo1), transform.position);

  }
  public void playThreeStarSound()
  {
    AudioSource.PlayClipAtPoint(SoundsManager.getByName("win_starAll"), transform.position);
    winallstarFx.Play();
  }

  void RefreshCurrentUseRole()
  {
    int roleID = GameManager.nowRoleIDP1;

    // Ids 0 and 1, and any id not listed, share the same portrait sprite.
    switch (roleID)
    {
      case 0: case 1: currentUseRoel.spriteName = "zy_rockdog";break;//岩石狗
      case 2: currentUseRoel.spriteName = "zy_maownag";break;//炸弹猫
      case 3: currentUseRoel.spriteName = "zy_lihua";break;//兰花
      case 4: currentUseRoel.spriteName = "zy_baozi";break;//包子雪妖
      case 5: currentUseRoel.spriteName = "zy_kangba"; break;//康巴王
      default:  currentUseRoel.spriteName = "zy_rockdog";  break;
    }
  }

  private void ShowWeaponSpine(int weaponID)
  {
    if (weaponAnima != null)
    {
      weaponInfo info = Global.foodielocation.getWeaponInfo(weaponID);
      weaponAnima.gameObject.SetActive(true);
      weaponAnima.AnimationName = info.region;
      weaponAnima.Reset();

      // Weapon ids 1 and 3 show at scale 130, others at 80, all mirrored on x.
      if(info.id == 1||info.id==3)
      {
        weaponAnima.transform.localScale = new Vector3(-130, 130, 0);
      }
      else
      {
        weaponAnima.transform.localScale = new Vector3(-80, 80, 0);
      }
    }
  }

  private void ShowCurrentRole(int roleID)
  {
    if (roleAnimaArr.Length>0)
    {
      for (int i = 0; i < roleAnimaArr.Length; i++)
      {
        roleAnimaArr[i].gameObject.SetActive(false);
      }
      // roleID serves as a one-based index, so it must lie between 1 and roleAnimaArr.Length;
      // exactly one role object is left active.
      roleAnimaArr[roleID-1].gameObject.SetActive(true);
    }
  }

  private void ShowCurrentPet(int petid)
  {
    if (petAnimaArr.Length > 0)
    {
      for (int i = 0; i < petAnimaArr.Length; i++)
      {
        petAnimaArr[i].gameObject.SetActive(false);
      }
      // petid follows the same one-based rule against petAnimaArr.Length.
      petAnimaArr[petid-1].gameObject.SetActive(true);
    }
  }
}
