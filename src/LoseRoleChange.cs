/*
 * On enable, it sets this Spine object's skeleton and skin to a character's, chosen by the
 * object's player flags and the game mode, then rebuilds it.
 */
using UnityEngine;

public class LoseRoleChange : MonoBehaviour {
    public SkeletonAnimation[] rolesSkeletondata;

    public bool isRoleP1;
    public bool isRoleP2;
    public bool isAIplayer;

    void OnEnable() {
        SkeletonAnimation thisSkeletonAnimation=this.GetComponent<SkeletonAnimation>();
        // Role ids are 1-based. Player 1 is the default, and each later check overrides the
        // earlier pick.
        thisSkeletonAnimation.skeletonDataAsset=rolesSkeletondata[GameManager.nowRoleIDP1-1].skeletonDataAsset;
        thisSkeletonAnimation.initialSkinName=rolesSkeletondata[GameManager.nowRoleIDP1-1].initialSkinName;
        if(isRoleP2) {
            thisSkeletonAnimation.skeletonDataAsset=rolesSkeletondata[GameManager.nowRoleIDP2-1].skeletonDataAsset;
            thisSkeletonAnimation.initialSkinName=rolesSkeletondata[GameManager.nowRoleIDP2-1].initialSkinName;
        }
        // In AI fights, the P1 flag keeps player 1's role and the AI flag uses the opponent's
        // role.
        if(GameManager.gamemode==GameMode.AIFLGHT) {
			if(isRoleP1) {
				thisSkeletonAnimation.skeletonDataAsset=rolesSkeletondata[GameManager.nowRoleIDP1-1].skeletonDataAsset;
				thisSkeletonAnimation.initialSkinName=rolesSkeletondata[GameManager.nowRoleIDP1-1].initialSkinName;
			}
			else if(isAIplayer) {
				thisSkeletonAnimation.skeletonDataAsset=rolesSkeletondata[GameManager.pvpCurrentRoleID-1].skeletonDataAsset;
				thisSkeletonAnimation.initialSkinName=rolesSkeletondata[GameManager.pvpCurrentRoleID-1].initialSkinName;
			}
		}
        // In local fights, any object not flagged P1 shows player 2.
        if(GameManager.gamemode==GameMode.LOCALFLGHT) {
            if(isRoleP1) {
                thisSkeletonAnimation.skeletonDataAsset=rolesSkeletondata[GameManager.nowRoleIDP1-1].skeletonDataAsset;
                thisSkeletonAnimation.initialSkinName=rolesSkeletondata[GameManager.nowRoleIDP1-1].initialSkinName;
            }
            else {
                thisSkeletonAnimation.skeletonDataAsset=rolesSkeletondata[GameManager.nowRoleIDP2-1].skeletonDataAsset;
                thisSkeletonAnimation.initialSkinName=rolesSkeletondata[GameManager.nowRoleIDP2-1].initialSkinName;
            }
        }
        // Reset rebuilds the skeleton so the new data asset and skin take effect.
        thisSkeletonAnimation.Reset();
    }
}
