/*
 * Checks the store canvas, the catalogue text on the store items, and purchases, which are
 * answered unpaid by default and paid after Unibiller.AnswerPaid. It also checks how a paid
 * ad-removal pack reaches the ads handler and later mini game ends. The last two tests build
 * UnibillerWrapper and CurrencyHandlerView by hand on an unbooted Game, which still provides the
 * prefs file and the disposal.
 */
using System.Collections.Generic;
using System.Linq;
using Unibill;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Billing;
using WelbeVel.Modules.IAP.Config;
using WelbeVel.Modules.IAP.Views;
using Xunit;

namespace WelbeVel.Tests
{
    public class StoreTests
    {
        [Fact]
        public void Store_ShowsAndHides()
        {
            using (var game = new Game().ToMainMenu())
            {
                Assert.False(game.Get<Canvas>("Store").enabled);
                game.Run("click StoreButton");
                Assert.True(game.Get<Canvas>("Store").enabled);
                game.Run("click StoreClose");
                Assert.False(game.Get<Canvas>("Store").enabled);
            }
        }

        [Fact]
        public void StoreItems_ShowTheirProductsFromTheCatalogue()
        {
            using (var game = new Game())
            {
                // Waiting one step lets the store items fill from the catalogue without leaving
                // the loading screen.
                game.Run("wait 0.1");
                Assert.Equal("Chest of Gold", game.Text("StoreItemName2"));
                Assert.Equal("1500 gold coins and 200 experience", game.Text("StoreItemDescription2"));
                Assert.Equal("2.99", game.Text("StoreItemPrice2"));
            }
        }

        [Fact]
        public void Purchase_IsAnsweredUnpaid_SoNothingIsGranted()
        {
            using (var game = new Game().ToMainMenu())
            {
                // The listener field is cast to its concrete type so the test can subscribe to
                // failed purchases and collect their item IDs.
                var failures = new List<string>();
                ((UnibillerEventListener)game.Get<CurrencyHandlerMediator>("CurrencyHandler")._eventListener).OnPurchaseFailed += e => failures.Add(e.IAPItem.ID);

                game.Run("click StoreButton", "click StoreItem2", "click StoreItem3");

                // Without AnswerPaid(true), each click fails in click order, and nothing is
                // granted or counted.
                Assert.Equal(new[] { "salon.coins.large", "salon.removeads" }, failures);
                Assert.Equal("0", game.Text("GoldText"));
                Assert.False(WelbeVelSystem.IsAdRemovalBought);
                Assert.Equal(0, Unibiller.GetPurchaseCount("salon.coins.large"));
            }
        }

        [Fact]
        public void PaidPurchase_GrantsCoinsAndExperience()
        {
            using (var game = new Game().ToMainMenu())
            {
                // From here on, purchases are answered as paid.
                Unibiller.AnswerPaid(true);
                game.Run("click StoreButton", "click StoreItem2");

                Assert.Equal("1500", game.Text("GoldText"));
                // The pack's gold goes into the currency and is saved to prefs, and the purchase
                // count for the item becomes 1.
                Assert.Equal("100", game.Text("ExperienceText"));
                Assert.Equal(1500, PlayerPrefs.GetInt("CURRENCY_Gold_Amount", 0));
                Assert.Equal(1, Unibiller.GetPurchaseCount("salon.coins.large"));
            }
        }

        [Fact]
        public void PaidAdRemoval_HidesTheBannerAndTheNextEndAsksForNoAd()
        {
            using (var game = new Game().ToMainMenu())
            {
                Unibiller.AnswerPaid(true);
                game.Run("click StoreButton", "click StoreItem3", "click StoreClose");

                Assert.True(WelbeVelSystem.IsAdRemovalBought);
                // The paid ad removal hides the banner once and grants no gold.
                Assert.Equal(1, AdsHandler.Instance.HideBannerAdCount);
                Assert.Equal("0", game.Text("GoldText"));

                game.Run("click SpaButton", "click SpaEnd");
                // With the flag set, ending a spa without completing anything still opens the
                // result screen and requests no ad.
                Assert.Equal(0, AdsHandler.Instance.LoadAdCount);
                Assert.NotNull(game.Find("ResultScreen"));
            }
        }

        [Fact]
        public void Wrapper_FindsItemsById_OrGivesThePlaceholder_AndLeavesEmptyListsNull()
        {
            using (var game = new Game(boot: false))
            {
                var listener = new UnibillerEventListener();
                var states = new List<IAPState>();
                listener.OnIAPReady += states.Add;
                var wrapper = new UnibillerWrapper(listener, false);
                // Before Instantiate, every lookup gives the placeholder item.
                Assert.Equal("com.vg.dummyobject", wrapper.GetIAPItemById("salon.removeads").ID);

                wrapper.Instantiate();

                // Instantiate reports readiness once, with SUCCESS.
                Assert.Equal(new[] { IAPState.SUCCESS }, states);
                Assert.Equal("Remove Ads", wrapper.GetIAPItemById("salon.removeads").Name);
                // After Instantiate, an unknown ID also gets the placeholder, priced "0.00".
                Assert.Equal("0.00", wrapper.GetIAPItemById("salon.unknown").LocalizedPrice);
                Assert.Equal(2, wrapper.AllConsumablePurchasableItems.Length);
                // A catalogue with no subscriptions leaves this null rather than an empty array.
                Assert.Null(wrapper.AllSubscriptions);
                // IAPItem equality looks only at the ID, so the name, description and price may
                // differ.
                Assert.True(new IAPItem("a", "A", "", "1") .Equals(new IAPItem("a", "B", "x", "2")));
                Assert.False(new IAPItem("a", "A", "", "1").Equals(new IAPItem("b", "A", "", "1")));
            }
        }

        [Fact]
        public void CurrencyHandler_GrantsEveryMatchingPack_AndAnAdRemovalPackGrantsNothingElse()
        {
            using (new Game(boot: false))
            {
                var view = new GameObject("CurrencyHandler").AddComponent<CurrencyHandlerView>();
                var coins = new List<int>();
                view.OnAddCurrency += coins.Add;
                view.SetCurrenyPacks(new[]
                {
                    Pack("gold", 100, false),
                    Pack("gold", 50, false),
                    Pack("noads", 999, true),
                });

                // Both "gold" packs match, so one purchase adds 100 and then 50. The ad-removal
                // pack sets the flag and adds none of its 999 coins.
                view.OnPurchased("gold");
                view.OnPurchased("noads");

                Assert.Equal(new[] { 100, 50 }, coins);
                Assert.True(WelbeVelSystem.IsAdRemovalBought);
            }
        }

        private static CurrencyPack Pack(string id, int coins, bool removeAd)
        {
            // JsonUtility fills the pack's serialized fields by name, so a pack can be built
            // without setters.
            return JsonUtility.FromJson<CurrencyPack>("{\"_packID\":\"" + id + "\",\"_coins\":" + coins + ",\"_isRemoveAd\":" + (removeAd ? "true" : "false") + "}");
        }
    }
}
