/*
 * Shows the first equipped weapon in the equipment window. It reads the first id in the saved
 * comma-separated weapon list and points the first Spine preview at that weapon's data asset and
 * animation, or hides the preview when the slot is empty ("0").
 */
using UnityEngine;

public class EquipWindow : MonoBehaviour {
    public SkeletonAnimation[] weaponskeletonAnimationArr;
    public SkeletonAnimation[] roleSkeletons;
    public SkeletonDataAsset[] skeletondataAssets;

    // Use this for initialization
    void Start() {
        updateEquip();
    }

    public void updateEquip() {
        // An inactive window is skipped entirely; it refreshes when updateEquip is called again
        // while active.
        if(gameObject.activeSelf) {
			string[] strweapons=Global.savedata.account.weapon.Split(',');
          	int weaponID=int.Parse(strweapons[0]);
       	 	if(weaponID!=0) {
				weaponInfo tempWeapon=Global.foodielocation.getWeaponInfo(weaponID);
				weaponskeletonAnimationArr[0].gameObject.SetActive(true);
        	    weaponskeletonAnimationArr[0].name=tempWeapon.id.ToString();
				// atlasasset is 1-based, so asset 1 uses skeletondataAssets[0].
				weaponskeletonAnimationArr[0].skeletonDataAsset=skeletondataAssets[tempWeapon.atlasasset-1];
			    weaponskeletonAnimationArr[0].AnimationName=tempWeapon.region;
				weaponskeletonAnimationArr[0].Reset();
				// Weapons 1 and 3 are drawn at 130 and all others at 80.
				if(tempWeapon.id==1||tempWeapon.id==3) {
   				    weaponskeletonAnimationArr[0].transform.localScale = new Vector3(130, 130, 0);
				}
				else {
				    weaponskeletonAnimationArr[0].transform.localScale = new Vector3(80, 80, 0);
				}
   			 }
    	    else {
                weaponskeletonAnimationArr[0].name="0";
			    weaponskeletonAnimationArr[0].gameObject.SetActive(false);
        	}

		}
    }
}
