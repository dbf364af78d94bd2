// Stand-in of the channel SDK GSDKUnityLib: payments answer unpaid, sign-in answers this machine's user.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using GSDKUnityLib.Account.Login;
using GSDKUnityLib.Pay;
using GSDKUnityLib.Pay.CheckOrder;

namespace GSDKUnityLib
{
    // Lives on the kept GameObject "GSDKProxy"; each answer comes back through it on a later frame.
    // Settings: GSDK_CHANNEL_NAME, GSDK_PACKAGE_VERSION, GSDK_EXCHANGE_NAME, GSDK_EXCHANGE_RATE.
    public class GSDK : MonoBehaviour
    {
        static GSDK instance;
        static int orders;

        List<KeyValuePair<int, Action>> answers = new List<KeyValuePair<int, Action>>();
        EPayResultStatus payAnswer = EPayResultStatus.FAILED;

        public static GSDK Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject proxy = new GameObject("GSDKProxy");
                    DontDestroyOnLoad(proxy);
                    instance = proxy.AddComponent<GSDK>();
                }
                return instance;
            }
        }

        static string Setting(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        public string GSDKChannelName
        {
            get { return Setting("GSDK_CHANNEL_NAME", "PC"); }
        }

        public string PackageVersionName
        {
            get { return Setting("GSDK_PACKAGE_VERSION", "1.0"); }
        }

        // "Currency" means the channel charges in yuan; any other name is the channel's own unit.
        public string GetExchangeName()
        {
            return Setting("GSDK_EXCHANGE_NAME", "Currency");
        }

        // The price in fen, in the channel's unit: yuan times GSDK_EXCHANGE_RATE (units a yuan).
        public string GetExchangePrice(float fen)
        {
            float rate = float.Parse(Setting("GSDK_EXCHANGE_RATE", "1"), CultureInfo.InvariantCulture);
            return (fen / 100f * rate).ToString("0.##", CultureInfo.InvariantCulture);
        }

        public string GetYiJieUserID()
        {
            return Environment.UserName;
        }

        public void OnAppExiting()
        {
        }

        // Test hook: the status that the next payments answer (unpaid unless a test sets it).
        public void SetPayAnswer(EPayResultStatus status)
        {
            payAnswer = status;
        }

        public void StartPayAsync(PayInfo payInfo, Action<PayResultInfo> callback)
        {
            PayResultInfo result = new PayResultInfo();
            result.Status = payAnswer;
            result.OrderIDStr = DateTime.Now.ToString("yyyyMMddHHmmss") + (++orders).ToString("0000");
            result.InfoStr = payAnswer == EPayResultStatus.SUCCESS ? "" : "no payment service";
            result.InternalErrorStr = "";
            Answer(() => callback(result));
        }

        // No payment service here, so no order is ever found paid.
        public void StartCheckOrderAsync(string order, Action<CheckOrderResultInfo> callback)
        {
            CheckOrderResultInfo result = new CheckOrderResultInfo();
            result.Status = ECheckOrderResultStatus.NotPaid;
            result.Order = order;
            Answer(() => callback(result));
        }

        public void StartLoginAsnyc(Action<LoginResultInfo> callback)
        {
            LoginResultInfo result = new LoginResultInfo();
            result.Status = ELoginResultStatus.SUCCESS;
            result.AccountInfo = new AccountInfo();
            result.AccountInfo.UID = Environment.UserName;
            Answer(() => callback(result));
        }

        void Answer(Action run)
        {
            answers.Add(new KeyValuePair<int, Action>(Time.frameCount, run));
        }

        void Update()
        {
            while (answers.Count > 0 && answers[0].Key < Time.frameCount)
            {
                Action run = answers[0].Value;
                answers.RemoveAt(0);
                run();
            }
        }
    }
}
