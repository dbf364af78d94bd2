/*
 * Shows the player's chosen role with its weapon, pet and mount as spine models under this object.
 * Awake gathers the models and hides them all. Each frame, Update compares the role, pet, mount
 * and first weapon IDs in Global.savedata with the last values shown, and calls UpdatePlayer when
 * any differs. The IDs are 1-based, so ID n shows list entry n - 1 and every other entry is
 * hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerDisplayUI : MonoBehaviour
{

    private List<SkeletonAnimation> roleList = new List<SkeletonAnimation>();
    private List<SkeletonAnimation> PetList = new List<SkeletonAnimation>();
    private List<SkeletonAnimation> MountList = new List<SkeletonAnimation>();

    private AtlasRegionAttacher atlasregion;

    int roleid;
    int petid;
    int mountid;
    int useweaponid;
    Transform petTrans;
    Transform MountTrans;

    void Awake()
    {
        // Pet and mount models are children of the Pet and Mounts objects. Roles are this object's
        // own children that have a SkeletonAnimation, excluding one named ship.
        petTrans = transform.FindChild("Pet").transform;
        MountTrans = transform.FindChild("Mounts").transform;
        foreach (Transform t in petTrans)
        {
            if (t.GetComponent<SkeletonAnimation>())
            {
                PetList.Add(t.transform.GetComponent<SkeletonAnimation>());
            }
        }
        for (int i = 0; i < PetList.Count; i++)
        {
            PetList[i].gameObject.SetActive(false);
        }

        foreach (Transform t in MountTrans)
        {
            if (t.GetComponent<SkeletonAnimation>())
            {
                MountList.Add(t.transform.GetComponent<SkeletonAnimation>());
            }
        }
        for (int i = 0; i < MountList.Count; i++)
        {
            MountList[i].gameObject.SetActive(false);
        }

        foreach (Transform t in transform)
        {
            if (t.GetComponent<SkeletonAnimation>() && t.name != "ship")
            {
                roleList.Add(t.transform.GetComponent<SkeletonAnimation>());
            }
        }
        for (int i = 0; i < roleList.Count; i++)
        {
            roleList[i].gameObject.SetActive(false);
        }

    }

    void Start()
    {
        UpdatePlayer();
    }

    void Update()
    {
        if (roleid != Global.savedata.account.role ||
            useweaponid != Global.savedata.GetFirstWeaponID() 
            || petid != Global.savedata.account.pet
            || mountid != Global.savedata.account.mount
            )
        {
            UpdatePlayer();
        }
    }

    /// <summary>
    /// 卸载以前的装备
    /// </summary>
    void UpdatePlayer()
    {
        // The IDs are cached first, so the next Update sees no change and does not rebuild again.
        roleid = Global.savedata.account.role;
        petid = Global.savedata.account.pet;
        mountid = Global.savedata.account.mount;
        useweaponid = Global.savedata.GetFirstWeaponID();
        for (int i = 0; i < roleList.Count; i++)
        {

            // Example: role 2 activates roleList[1], and an ID of 0 or above the list size leaves
            // every role hidden.
            if (i == roleid - 1)
            {
                GameObject role = roleList[i].gameObject;
                atlasregion = role.GetComponent<AtlasRegionAttacher>();

                weaponInfo info;
                info = Global.foodielocation.getWeaponInfo(useweaponid);

                // The weapon's slot and region go into the first attachment before the role is
                // activated and Reset. The weapon's idle animation then loops on track 0.
                atlasregion.attachments[0].slot = info.slot;
                atlasregion.attachments[0].region = info.region;
                role.gameObject.SetActive(true);
                roleList[i].Reset();
                roleList[i].state.SetAnimation(0, info.idle, true);
            }
            else
            {
                roleList[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < PetList.Count; i++)
        {
            // Pets and mounts follow the same index rule with no further setup.
            if (i == petid - 1)
            {
                PetList[i].gameObject.SetActive(true);
            }
            else
            {
                PetList[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < MountList.Count; i++)
        {
            if (i == mountid - 1)
            {
                MountList[i].gameObject.SetActive(true);
            }
            else
            {
                MountList[i].gameObject.SetActive(false);
            }
        }
    }

}
