/*
 * Checks promoted purchases at login and the parsing of store replies. The first two tests set up
 * the store plugin's unfinished purchases or the server replies before logging in, so the lobby's
 * billing check runs against them. The others call the purchase, price and scout discount classes
 * directly with hand-made reply text.
 */
using System.IO;
using PmangPlus.Unity;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Promoted purchases that the lobby checks with the server, and the purchase replies' rules.
    /// </summary>
    public class PromotionTests : LobbyLoginTest
    {
        [Fact]
        public void PaidPromotionIsCheckedOnceAndItsGoodsShown()
        {
            // The store reports the same paid purchase twice; it is delivered once.
            PPPlugController.Instance.AddUnfinishedPurchase("jewel_100", "pay1", "token1", "payload1");
            PPPlugController.Instance.AddUnfinishedPurchase("jewel_100", "pay1", "token1", "payload1");
            LoginToLobby();

            // The popup shows the goods name, and the 100 jewels land in the cash balance once for
            // both reports.
            RunUntil(() => Find("PromotionInfoPopup") != null);
            Assert.Equal("100 Jewels", LabelText("PromotionInfoPopup/GoodsName"));
            Assert.Equal(100, UserDataManager.UserData.GetJewelryCash());
            Tap("PromotionInfoPopup", "OnClose");

            // Ninety frames after closing, no second popup appears for the duplicate report.
            for (int i = 0; i < 90; ++i)
                Engine.Frame();
            Assert.Null(Find("PromotionInfoPopup"));
        }

        [Fact]
        public void WithoutAPaidPurchaseNothingIsSent()
        {
            // A check sent now would find no reply and show the network error.
            File.Delete(Path.Combine(_serverData, "retryCheckBilling.json"));
            LoginToLobby();
            for (int i = 0; i < 90; ++i)
                Engine.Frame();
            Assert.Null(Find("MessageBox"));
            Assert.Null(Find("PromotionInfoPopup"));
        }

        static string FailText(string _resultCode, int _responseCode)
        {
            // Builds a failure reply with the given response and result codes and returns the text
            // it produces.
            return new PlatformPurchaseFailData("{\"response_code\":" + _responseCode + ",\"result\":0,\"value\":{\"result_code\":\"" + _resultCode + "\",\"result_msg\":\"failed\"}}").GetResultText();
        }

        [Fact]
        public void FailedPurchaseTextDependsOnItsCodes()
        {
            // With response 400, result 20000 gives text 5032 and 20025 gives text 849. The other
            // pairs here, even 20000 under response 200, give text 2502 with both codes appended.
            Assert.Equal(LocalTextData.GetLocalText(5032), FailText("20000", 400));
            Assert.Equal(LocalTextData.GetLocalText(849), FailText("20025", 400));
            Assert.Equal(LocalTextData.GetLocalText(2502) + "\nPMANG ERR\nRESPONSE 200\nRESULT 20000", FailText("20000", 200));
            Assert.Equal(LocalTextData.GetLocalText(2502) + "\nPMANG ERR\nRESPONSE 400\nRESULT 30001", FailText("30001", 400));
        }

        [Fact]
        public void StorePricesReplaceTheTablePricesWhereTheStoreGivesOne()
        {
            // The constructor applies the store's prices to the billing table; an empty price
            // leaves the table's own.
            new PlatformPriceLocalizationData(new string[] { "jewel_100", "jewel_550" },
                "{\"response_code\":200,\"result\":0,\"value\":{\"price\":{\"jewel_100\":\"1200.0 KRW\",\"jewel_550\":\"\"}}}");
            Assert.Equal("1200.0 KRW", BillingManager.Instance.GetBillingDataBasicByProductId("jewel_100")._price);
            Assert.Equal("9.99 USD", BillingManager.Instance.GetBillingDataBasicByProductId("jewel_550")._price);
        }

        [Fact]
        public void ScoutDiscountIsKeptOncePerGoodsAndCountsDown()
        {
            // Cleared first, because the manager is static and shared by all tests.
            ScoutShopDiscountManager.ReGameInit();
            ScoutShopDiscountManager.InsertShopDiscountData(5, 0, 60);
            ScoutShopDiscountManager.InsertShopDiscountData(7, 8, 60);
            ScoutShopDiscountManager.InsertShopDiscountData(7, 9, 30);

            // Goods 5's entry has a next index of 0, and the lookup for goods 5 finds no discount.
            Assert.Null(ScoutShopDiscountManager.GetShopDiscountCheck(new GoodsDataBasic { _index = 5, _nextGoodsIndex = 6 }));
            // Goods 7 keeps its first entry (next 8, 60) and drops the second; the 60 comes back
            // as about 3600 seconds remaining.
            ScoutShopDiscountBasic _discount = ScoutShopDiscountManager.GetShopDiscountCheck(new GoodsDataBasic { _index = 7, _nextGoodsIndex = 0 });
            Assert.Equal(8, _discount._nextGoodsIndex);
            Assert.InRange(_discount.GetRemainSeconds(), 3599, 3600);
            // Any goods whose next index is 8 gets the very same entry.
            Assert.Same(_discount, ScoutShopDiscountManager.GetShopDiscountCheck(new GoodsDataBasic { _index = 1, _nextGoodsIndex = 8 }));
        }
    }
}
