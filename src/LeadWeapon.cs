/*
 * Shows the current level's featured weapon with its name, Spine preview and stat sliders. The
 * slider values come from the weapon's flat UI stat list at upgrade level 1.
 */
using UnityEngine;
using System.Collections.Generic;
public class LeadWeapon : MonoBehaviour {
    public UISprite weaponSprite;
    public SkeletonAnimation weaponskeletonAnimation;

    private weaponInfo currentWeapon;

    public UILabel weaponNameLabel;
    public SliderShowEffectUI[] weaponsliders;
    int currentWeaponID=2;
    // Use this for initialization
    void Start () {
		PropoWeapon();

    }

    public void SetWeapon(int id) {
			// Swaps only the sprite, by weapon id; the name and sliders are left as they are.
			weaponSprite.spriteName=Global.foodielocation.getWeaponInfo(id).image;
	}

    private void PropoWeapon() {
        levelInfo tlevel=Global.foodielocation.getlevelInfo(GameManager.currentLevel);
        currentWeaponID=tlevel.propweapon;
        // A level without a featured weapon blanks the name and skips the preview and sliders.
        if(currentWeaponID==0) {
            if(weaponNameLabel) {
                weaponNameLabel.text=" ";
            }
            return;
        }

        currentWeapon=Global.foodielocation.getWeaponInfo(currentWeaponID);
        weaponUpdate tweapon=Global.foodielocation.getWeaponupdateInfo(currentWeapon.id,1);
        if(weaponNameLabel) {
            weaponNameLabel.text=currentWeapon.name;
        }
        if(weaponskeletonAnimation) {
            weaponskeletonAnimation.AnimationName=currentWeapon.region;
            weaponskeletonAnimation.Reset();
        }

        if(weaponsliders.Length>0) {
            List<float> tempSliders=  Global.foodielocation.getWeaponUI(currentWeaponID);
            // The stat list holds three groups, one value per level in each. For a 3-level weapon
            // the groups start at 0, 3 and 6, and otherwise at 0, 5 and 10. At level 1 this reads
            // indices 0/3/6 or 0/5/10.
            if(currentWeapon.maxlevel==3) {
                if(tempSliders.Count>0) {
                    weaponsliders[0].SetWeaponValue(tempSliders[tweapon.level-1],0);
                    weaponsliders[1].SetWeaponValue(tempSliders[tweapon.level+2],0);
                    weaponsliders[2].SetWeaponValue(tempSliders[tweapon.level+5],0);
                }
            }
            else {
                if(tempSliders.Count>0) {
                    weaponsliders[0].SetWeaponValue(tempSliders[tweapon.level-1],0);
                    weaponsliders[1].SetWeaponValue(tempSliders[tweapon.level+4],0);
                    weaponsliders[2].SetWeaponValue(tempSliders[tweapon.level+9],0);
                }
            }
        }

    }
}
