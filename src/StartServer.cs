/*
 * Keeps one object alive across scene loads, runs a static TcpHelper on port 8080 at getwifiip's
 * address, and handles payment order check results.
 */
using UnityEngine;
using System.Net;
public class StartServer : MonoBehaviour
{
    public static TcpHelper tcpHelper = new TcpHelper();
    private MainMenu main;
    private float timecounting = 0f;
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        tcpHelper.Run(8080, getwifiip());
    }

    void OnEnable()
    {
            
    }

    void Update()
    {
    }

    private void callback(GSDKUnityLib.Pay.CheckOrder.CheckOrderResultInfo result)
    {
        Debug.Log("收到回调" + result.Status + "订单号" + result.Order);
        // Pay status is updated before the result is checked, so this runs for both outcomes.
        Global.UpdatePayStatus(result.Order, false);
        if (result.Status == GSDKUnityLib.Pay.CheckOrder.ECheckOrderResultStatus.Success)
        {
            Debug.Log("验证成功，发货: " + result.Order);
            string propid = "";
            // If no saved order matches, propid stays empty.
            foreach (paystrInfo pinfo in Global.savedata.paystrList)
            {
                if (pinfo.orderid == result.Order)
                {
                    propid = pinfo.propid;
                    break;
                }
            }
            string propname = GameManager.GetItemByProID(propid);
            Global.DeletePayStr(result.Order);
            if (main == null)
            {
                // MainMenu is found by name once and then reused.
                main = GameObject.Find("MainMenu").GetComponent<MainMenu>();
            }
            main.NoticePay("补单成功"+propname);
        }
        else
        {
            // On failure the saved record is updated with 1.
            Global.UpdatePayStr(result.Order, 1);
            Debug.Log(string.Format("验证失败 {0} {1}",result.Status,(int)result.Status));
        }
    }

    public static string GetIP()
    {
        string HostName = Dns.GetHostName(); //得到主机名
        IPHostEntry IpEntry = Dns.GetHostEntry(HostName);
        IPAddress[] ip = IpEntry.AddressList;
        // Takes the last address in the host's list.
        return ip[ip.Length - 1].ToString();
    }

    public static string getwifiip()
    {
        return Network.player.ipAddress;
    }
}
