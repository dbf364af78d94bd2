/*
 * Shows the current level's featured weapon when the level intro opens. ShowRoleMessage can also
 * fill a role's name sprite and label.
 */
using UnityEngine;

public class LeadHero : MonoBehaviour {

	public GameObject[] heros;
	public UISprite roleNameSprite;
	public UILabel roleNameLabel;
	public int currentID=1;
	Role currentRole;

    public SkeletonAnimation weaponskeletonAnimation;

    private weaponInfo currentWeapon;

    public UILabel weaponNameLabel;

    int currentWeaponID=2;
	// Use this for initialization
	void Start () {
		PropoWeapon();

	}
	
	void OnEnable() {
        
	}
	
	void ShowRoleMessage() {
		// Role info is looked up with currentID+1, while the label switch below uses currentID
		// itself.
		currentRole=Global.foodielocation.getRoleInfo(currentID+1);
		if(roleNameSprite!=null) {
			if(currentRole.name!=null) {
				roleNameSprite.spriteName=currentRole.name;
				roleNameSprite.MakePixelPerfect();
			}
			else {
				roleNameSprite.gameObject.SetActive(false);
			}
		}
		if(roleNameLabel!=null) {
            // IDs 1–4 each get a fixed name; other IDs leave the label unchanged.
            switch(currentID) {
                case 1:
                    roleNameLabel.text="猴赛雷";
                    break;
                case 2:
                    roleNameLabel.text="熊泰猫";
                    break;
                case 3:
                    roleNameLabel.text="奥巴牛";
                    break;
                case 4:
                    roleNameLabel.text="羊咩咩";
                    break;
                case 5:
                    break;
                default:
                    break;

            }
		}
	}

    private void PropoWeapon() {
        // A level with propweapon 0 has no featured weapon: the name becomes a single space and
        // the preview is left untouched.
        levelInfo tlevel=Global.foodielocation.getlevelInfo(GameManager.currentLevel);
        currentWeaponID=tlevel.propweapon;
        if(currentWeaponID==0) {
            if(weaponNameLabel) {
                weaponNameLabel.text=" ";
            }
            return;
        }

        currentWeapon=Global.foodielocation.getWeaponInfo(currentWeaponID);

        if(weaponNameLabel) {
            weaponNameLabel.text=currentWeapon.name;
        }
        if(weaponskeletonAnimation) {
            weaponskeletonAnimation.AnimationName=currentWeapon.region;
            weaponskeletonAnimation.Reset();
        }

    }
}
