/*
 * Previews a weapon on a Spine character. Display swaps the weapon attachment, starts the idle
 * loop and registers the weapon's bullet prefab in a pool. After that, Update replays the attack
 * animation on the weapon's firing interval. Animation events reach HandleEvent, which spawns
 * bullets through shoot, shifted vertically in a repeating pattern. Update depends on Display
 * having set weaponinfo and weaponupdate, and nothing fires until a bullet prefab has loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponDisplayUI : MonoBehaviour {

  SkeletonAnimation roleSkeletonanimation;
  AtlasRegionAttacher atlasregion;
  weaponInfo weaponinfo;
  weaponUpdate weaponupdate;
  List<int> offsetShootPos = new List<int>();
  Transform bullet;
  float shootCd;
  PathologicalGames.SpawnPool pool;
  public Transform shootPos;
  public GameObject cameObj;
  void Awake()
  {
    roleSkeletonanimation = transform.FindChild("roleSkeletonanimation").GetComponent<SkeletonAnimation>();
    atlasregion = roleSkeletonanimation.GetComponent<AtlasRegionAttacher>();
  }
  // Use this for initialization
  void Start () {
    // Builds the offset list -2, -1, 0, -1, which shoot walks through cyclically.
    for (int i = -2; i <= 0; i++)
    {
      offsetShootPos.Add(i);
    }
    offsetShootPos.Add(-1);
	}
  int offsetIdx;
	// Update is called once per frame
	void Update () {
    shootCd += Time.deltaTime;
    // shootCd keeps accumulating before Display, so the first attack can play on the very next
    // frame.
    if (bullet && shootCd >= weaponupdate.interval)
    {
      shootCd = 0;
      SetAnimation(weaponinfo.anim, false);
      // Queues the idle loop with a delay equal to the attack animation's duration, so the
      // character returns to idle after attacking.
      AddAnimation(weaponinfo.idle, true, roleSkeletonanimation.skeleton.data.FindAnimation(weaponinfo.anim).duration);
    }    
	}

  void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
  {
    // Every event except the listed skill, reload and idle names fires a bullet; the named shoot
    // cases act exactly like the default.
    switch (e.Data.name)
    {
      case "shoot_bow":
      case "shoot":
      case "shoot2":
      case "shoot3":
        shoot(); break;
      case "shoot_magic": shoot(); break;
      case "shoot_pao": shoot(); break;
      case "shoot_boom": shoot(); break;
      case "shoot_gun": shoot(); break;
      case "skill_hero_1"://岩石狗
      case "skill_hero_2"://炸弹猫
      case "skill_hero_3"://兰花
      case "skill_hero_4"://包子雪妖
      case "skill_hero_5"://康巴王
      case "reload":
      case "idle":
        break;
      default:
        shoot();
        break;
    }
  }

  public void Display(weaponInfo weapinfo)
  {
    cameObj.SetActive(true);
    roleSkeletonanimation.Reset();
    roleSkeletonanimation.state.Event += HandleEvent;
    weaponinfo = weapinfo;
    weaponupdate = Global.foodielocation.getWeaponupdateInfo(weaponinfo.id,1);
    atlasregion.attachments[0].slot = weaponinfo.slot;
    atlasregion.attachments[0].region = weaponinfo.region;
    roleSkeletonanimation.Reset();
    roleSkeletonanimation.state.Event += HandleEvent;
    roleSkeletonanimation.state.SetAnimation(0, weaponinfo.idle, true);
    addWeaponBulletToPool();
  }
  void addWeaponBulletToPool()
  {
    // The pool is created once and reused across Display calls.
    if (pool == null)
    {
      pool = PathologicalGames.PoolManager.Pools.Create("bulletsPool");
      pool.dontReparent = true;
    }
    string str = weaponinfo.bullet;
    if (weaponinfo.bullet == "Bullet02")
    {
      str = "Bullet02shop";
    }
    bullet = (Transform)Resources.Load("Prefabs/Bullet/" + str, typeof(Transform));
    // A prefab is registered only once. It preloads 5 instances and culls despawned instances
    // above 5 after a 1 second delay.
    if (bullet && (pool.GetPrefabPool(bullet) == null))
    {
      PathologicalGames.PrefabPool prePool = new PathologicalGames.PrefabPool(bullet);
      prePool.preloadAmount = 5;
      prePool.cullDespawned = true;
      prePool.cullAbove = 5;
      prePool.cullDelay = 1;
      pool._perPrefabPoolOptions.Add(prePool);
      pool.CreatePrefabPool(prePool);
    }
  }
  public float offsetx, offsety;
  void shoot()
  {
    // Because of the pre-increment the first shot uses index 1, so the offsets run -1, 0, -1, -2
    // and then repeat.
    if (++offsetIdx >= offsetShootPos.Count)
    {
      offsetIdx = 0;
    }
    AudioSource.PlayClipAtPoint(SoundsManager.getByName(weaponinfo.sound), transform.position);
    GameObject bulletobj;
    Vector3 offsetPos = new Vector3(weaponinfo.shootPosX, weaponinfo.shootPosY);
    // When offsetbullet is 1, the list value is scaled by 0.2, giving vertical shifts of 0, -0.2
    // or -0.4 units; otherwise no shift is added.
    float offsetbullet = weaponinfo.offsetbullet == 1 ? offsetShootPos[offsetIdx] * 0.2f : 0;
    bulletobj = Instantiate(bullet.gameObject, new Vector3(shootPos.position.x + offsetPos.x, shootPos.position.y + offsetPos.y + offsetbullet, 0), new Quaternion()) as GameObject;
    WeaponInit bulletscript = bulletobj.GetComponent<WeaponInit>();
    bulletobj.transform.localScale = Vector3.one;
    // Sets time to 3 seconds on a destroyWeaponByTime component added to each bullet.
    destroyWeaponByTime destroyScript = bulletobj.AddComponent<destroyWeaponByTime>();
    destroyScript.time = 3f;
  }

  public void Clear()
  {
    cameObj.SetActive(false);
    // Despawn is attempted only when the pool knows the prefab and reports it as spawned.
    if (pool && bullet && pool.GetPrefab(bullet) != null && pool.IsSpawned(bullet))
    {
      pool.Despawn(bullet);
    }
  }

  public void SetAnimation(string anim, bool loop)
  {
    roleSkeletonanimation.state.SetAnimation(0, anim, loop);
  }
  public void AddAnimation(string anim, bool loop, float delay)
  {
    roleSkeletonanimation.state.AddAnimation(0, anim, loop, delay);
  }
}
