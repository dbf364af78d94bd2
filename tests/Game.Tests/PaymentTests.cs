/*
 * Exercises payments through the GSDK layer as the tests set it up: a heart purchase answered as
 * unpaid, a successful order that is recorded and then granted, and two labels filled from GSDK
 * environment variables. Pay answers and label updates appear only after Engine.Frame, so each
 * test steps a frame before it checks. Tests that set environment variables clear them again
 * before asserting.
 */
using System;
using System.IO;
using GSDKUnityLib;
using GSDKUnityLib.Pay;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PaymentTests
    {
        /// <summary>
        /// Starts from fresh process state and loads the save, so account values such as heart and
        /// rmb can be compared before and after.
        /// </summary>
        static void FreshSave()
        {
            NewProcess.Start();
            Global.InitSaveData();
        }

        [Fact]
        public void HeartPaymentAnswersUnpaidAndGrantsNothing()
        {
            FreshSave();
            GameObject panel = new GameObject("SecondBuyPanel");
            BuyHeartUI buy = new GameObject("BuyHeart").AddComponent<BuyHeartUI>();
            buy.secondBuyPanel = panel;
            int heart = Global.savedata.account.heart;
            buy.Buy();
            Assert.True(panel.activeSelf); // the answer comes on a later frame
            Engine.Frame();
            // The unpaid answer closes the panel and the heart count is unchanged.
            Assert.False(panel.activeSelf);
            Assert.Equal(heart, Global.savedata.account.heart);
        }

        [Fact]
        public void PaidOrderIsRecordedWhenCheckingOrdersAndItsPropIsGranted()
        {
            FreshSave();
            // The pay answer is chosen before the order starts, and the result callback runs only
            // on the next frame.
            GSDK.Instance.SetPayAnswer(EPayResultStatus.SUCCESS);
            PayInfo info = new PayInfo();
            info.PropID = "0001";
            info.PriceInCurrency = 400;
            PayResultInfo answer = null;
            GSDK.Instance.StartPayAsync(info, r => answer = r);
            Engine.Frame();
            Assert.Equal(EPayResultStatus.PayResultSuccess, answer.Status);

            // RecordPayStr stores the order only while IsCheckOrder is true; the flag is set back
            // to false right after.
            StartMenu.IsCheckOrder = false;
            GameManager.RecordPayStr(info, answer);
            Assert.Empty(Global.savedata.paystrList);
            StartMenu.IsCheckOrder = true;
            GameManager.RecordPayStr(info, answer);
            StartMenu.IsCheckOrder = false;
            // A new Savedata drops what is in memory, so the order found after InitSaveData was
            // read from the save file.
            Global.savedata = new Savedata();
            Global.InitSaveData(); // read back from the save file
            Assert.Equal(answer.OrderIDStr, Global.savedata.paystrList[0].orderid);
            Assert.Equal("0001", Global.savedata.paystrList[0].propid);

            int rmb = Global.savedata.account.rmb;
            Assert.Equal("40个钻石(4元)", GameManager.GetItemByProID("0001"));
            // Granting prop 0001 adds 40 to rmb besides returning the item's text.
            Assert.Equal(rmb + 40, Global.savedata.account.rmb);
        }

        [Fact]
        public void VersionLabelShowsChannelAndVersion()
        {
            Engine.Reset();
            Environment.SetEnvironmentVariable("GSDK_CHANNEL_NAME", "TV");
            Environment.SetEnvironmentVariable("GSDK_PACKAGE_VERSION", "2.3");
            GameObject go = new GameObject("Version");
            UILabel label = go.AddComponent<UILabel>();
            go.AddComponent<setVersion>();
            Engine.Frame();
            // Cleared right after the frame that fills the label and before the assertion, so a
            // failure leaves neither variable set.
            Environment.SetEnvironmentVariable("GSDK_CHANNEL_NAME", null);
            Environment.SetEnvironmentVariable("GSDK_PACKAGE_VERSION", null);
            Assert.Equal("TV版本2.3", label.text);
        }

        [Fact]
        public void PriceLabelIsInTheChannelsUnit()
        {
            Engine.Reset();
            Environment.SetEnvironmentVariable("GSDK_EXCHANGE_NAME", "点");
            Environment.SetEnvironmentVariable("GSDK_EXCHANGE_RATE", "10");
            CyberChangeLabel price = new GameObject("Price").AddComponent<CyberChangeLabel>();
            price.priceUnit = price.gameObject.AddComponent<UILabel>();
            price.rmb = 3;
            Engine.Frame();
            Environment.SetEnvironmentVariable("GSDK_EXCHANGE_NAME", null);
            Environment.SetEnvironmentVariable("GSDK_EXCHANGE_RATE", null);
            // Price 3 times exchange rate 10 gives 30, followed by the exchange name.
            Assert.Equal("30点", price.priceUnit.text);
        }
    }
}
