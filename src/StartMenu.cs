using UnityEngine;
using System.Collections.Generic;
using GSDKUnityLib;
using GSDKUnityLib.Pay;

/// <summary>
/// The first scene's script: starts the SDK, the phone controller and the saves, then goes to the
/// main menu through the loading scene.
/// </summary>
public class StartMenu : MonoBehaviour
{
    //等待服务器返回的请求
    public static List<string> startLoading = new List<string>();
    //是否补单
    public static bool IsCheckOrder = false;
    //正在进行的支付
    public static PayInfo payinfoNow;

    void Start()
    {
        Debug.Log("渠道: " + GSDK.Instance.GSDKChannelName + " " + GSDK.Instance.PackageVersionName);
        GameManager.userIDLocal = GSDK.Instance.GetYiJieUserID();
        testHttp.GetInstance().Init();
        if (GameObject.Find("StartServer") == null)
        {
            new GameObject("StartServer").AddComponent<StartServer>();
        }
        Global.CheckInfo();
        Debug.Log("配置表: " + Global.foodielocation.weapons.Count + "把武器, 存档: 金币" + Global.savedata.account.coin
            + ", 登录时间 " + Global.savedata.account.logintime + ", 每日任务 " + Global.savedata.account.dailymission);
        Global.lastLoadName = "StartMenu";
        Global.LoadName = "MainMenu";
        Application.LoadLevel("Loading");
    }
}
