/*
 * Keeps the account display in step with the saved account data. Each frame Update rewrites the
 * nickname, rmb and coin labels from Global.savedata.account. The head-icon sprite is reset only
 * when the saved role differs from the cached roleId, and once more unconditionally in Start.
 */
using UnityEngine;

public class AccountUI : MonoBehaviour
{
    public UILabel rLabel;
    public UILabel coinLabel;
    public UILabel nickname;
    public UILabel userIDLabel;
    public UISprite headIcon;

    /// <summary>
    /// Role last applied to the head icon; Update compares it with the saved role so the sprite
    /// name is not reassigned every frame.
    /// </summary>
    int roleId = 1;

    void Start()
    {
        UpdateHeadIcon();
    }

    void Update()
    {
        if (roleId != Global.savedata.account.role)
        {
            UpdateHeadIcon();
        }
        if (nickname)
        {
           

            nickname.text = Global.savedata.account.nickname;
        }
        if (rLabel)
        {
            rLabel.text = Global.savedata.account.rmb + string.Empty;
        }
        if (coinLabel)
        {
            coinLabel.text = Global.savedata.account.coin + string.Empty;
        }

        if (nickname != null)
        {
            nickname.text = Global.savedata.account.nickname;
        }
    }

    public void updateHeart()
    {

        
    }

    void UpdateHeadIcon()
    {
        roleId = Global.savedata.account.role;
        if (headIcon == null)
        {
            return;
        }
        string roleNmae = string.Empty;
        // Roles 1 to 5 each map to a sprite name. Any other role leaves the name empty, but roleId
        // is still cached above, so no new attempt is made until the saved role changes again.
        switch (roleId)
        {
            case 1:
                roleNmae = "xiaozhu";
                break;
            case 2:
                roleNmae = "yang";
                break;
            case 3:
                roleNmae = "xiongmao";
                break;
            case 4:
                roleNmae = "hou";
                break;
            case 5:
                roleNmae = "niu";
                break;
            default:
                break;
        }
        headIcon.spriteName = roleNmae;
    }

}
