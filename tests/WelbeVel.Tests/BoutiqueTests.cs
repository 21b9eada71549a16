using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Data.Entities;
using WelbeVel.Data.Images;
using WelbeVel.Modules.Database.Views;
using Xunit;

namespace WelbeVel.Tests
{
    public class BoutiqueTests
    {
        /// <summary>
        /// Builds a game with debug set, takes it to the main menu, clicks DebugAddGold goldClicks
        /// times and then opens the boutique. The caller owns the returned game; most callers
        /// dispose it with using. The Buy test shows that one click leaves the player 100 gold.
        /// </summary>
        private static Game OpenBoutique(int goldClicks = 0)
        {
            var game = new Game(debug: true).ToMainMenu();
            for (int i = 0; i < goldClicks; i++)
            {
                game.Run("click DebugAddGold");
            }
            game.Run("click BoutiqueButton");
            return game;
        }

        private static string[] Names(Game game)
        {
            // Takes the ItemBehaviour objects under BoutiqueList in hierarchy order and reads the
            // Text on child index 1 of each. The restart check further down reads the same child
            // as an item's name.
            return game.Find("BoutiqueList").GetComponentsInChildren<ItemBehaviour>().Select(i => i.transform.GetChild(1).GetComponent<Text>().text).ToArray();
        }

        [Fact]
        public void Boutique_ListsTheFirstCategoryByLevel_SwitchesCategory_AndCloses()
        {
            using (var game = OpenBoutique())
            {
                Assert.True(game.Get<Canvas>("Boutique").enabled);
                // The first category's three items are shown lowest level first. Fluffy Towel is
                // position 1 and costs 40, which the purchase arithmetic below relies on.
                Assert.Equal(new[] { "Fluffy Towel", "Cucumber Mask", "Scented Candle" }, Names(game));
                Assert.Equal("40", game.Text("ItemCost:1"));
                Assert.Equal("towel", game.Get<Image>("ItemImage:1").sprite.name);
                Assert.Null(game.Find("ItemLocked:3"));
                Assert.NotNull(game.Find("ItemLocked:2"));

                game.Run("click Category6");
                Assert.Equal(new[] { "Ball Gown", "Velvet Cape", "Glass Slippers" }, Names(game));

                game.Run("click BoutiqueClose");
                Assert.False(game.Get<Canvas>("Boutique").enabled);
            }
        }

        [Fact]
        public void Buy_AsksFirst_SpendsTheGoldAndKeepsTheItemBought()
        {
            // answers records each bool the buy popup reports through its signal, so the test can
            // see both the refusal and the purchase in order.
            var game = OpenBoutique(goldClicks: 1);
            var answers = new System.Collections.Generic.List<bool>();
            game.Get<WelbeVel.Modules.Notifications.Views.BuyItemMediator>("BuyItemPopup")._reportItemBoughtSignal.AddListener(answers.Add);
            game.Run("click ItemBuy:1");
            Assert.True(game.Get<Canvas>("BuyItemPopup").enabled);
            Assert.Equal("Do you want to buy this Fluffy Towel for 40 Gold?", game.Text("BuyItemQuestion"));

            // Declining keeps the gold at 100 and marks nothing bought; the popup still reports
            // false.
            game.Run("click BuyItemNo");
            Assert.Equal("100", game.Text("GoldText"));
            Assert.Null(game.Find("ItemBought:1"));

            // Buying spends the cost: 100 − 40 = 60. The new total is both shown and saved under
            // CURRENCY_Gold_Amount, and answers ends as {false, true}.
            game.Run("click ItemBuy:1", "click BuyItemYes");
            Assert.Equal("60", game.Text("GoldText"));
            Assert.NotNull(game.Find("ItemBought"));
            Assert.Equal(60, PlayerPrefs.GetInt("CURRENCY_Gold_Amount", 0));
            Assert.Equal(new[] { false, true }, answers);

            // Clicking an item already bought opens no question and leaves the gold at 60.
            game.Run("click ItemBuy:1");
            Assert.False(game.Get<Canvas>("BuyItemPopup").enabled);
            Assert.Equal("60", game.Text("GoldText"));

            // Restart starts over from saved state, so the Fluffy Towel is still marked bought
            // there.
            using (var again = game.Restart().ToMainMenu())
            {
                again.Run("click BoutiqueButton");
                Assert.NotNull(again.Find("ItemBought"));
                Assert.Equal("Fluffy Towel", again.Find("ItemBought").transform.parent.GetChild(1).GetComponent<Text>().text);
            }
        }

        [Fact]
        public void Buy_RefusesALockedItemOrTooLittleGold()
        {
            using (var game = OpenBoutique())
            {
                // With no extra gold the player cannot buy item 2, which needs level 2, and the
                // restriction popup names that level.
                game.Run("click ItemBuy:2");
                Assert.True(game.Get<Canvas>("RestrictionPopup").enabled);
                Assert.Equal("Sorry, you have to be level 2 to get this item", game.Text("RestrictionQuestion"));
                Assert.Equal("Keep playing to go up a level!", game.Text("RestrictionTitle"));

                // Item 1 has no level restriction, but the player lacks its 40 gold, so the
                // no-money popup opens and the buy question never appears.
                game.Run("click RestrictionClose", "click ItemBuy:1");
                Assert.True(game.Get<Canvas>("NoMoneyPopup").enabled);
                Assert.False(game.Get<Canvas>("BuyItemPopup").enabled);
            }
        }

        [Fact]
        public void SpriteView_GetsTheSpriteOfItsImageId_AndAnUnknownIdFailsLoudly()
        {
            using (var game = new Game().ToMainMenu())
            {
                game.Run("click ManicureButton");
                Assert.Equal("pink_polish", game.Get<Image>("ManicureBackground").sprite.name);
                Assert.Empty(Engine.Errors);

                // The parent is switched off while the SpriteView is added and its private fields
                // are set by name, so it first wakes with "no_such_image" already in place.
                // Switching the parent back on makes it log an error mentioning spriteLocation and
                // leave the Image without a sprite.
                var root = game.Find("ManicureRoot");
                root.SetActive(false);
                var unknown = new GameObject("UnknownBackground");
                unknown.transform.SetParent(root.transform);
                Scenes.Set(unknown.AddComponent<SpriteView>(), "_image", unknown.AddComponent<Image>(), "_imageID", "no_such_image");
                root.SetActive(true);

                Assert.Contains(Engine.Errors, e => e.Contains("spriteLocation"));
                Assert.Null(unknown.GetComponent<Image>().sprite);
            }
        }

        [Fact]
        public void StoreHandler_UnlocksByLevel_KeepsBoughtItems_AndBuildsTheNotifications()
        {
            using (new Game(boot: false))
            {
                // Judging by the calls below, the first argument is the UniqueID used in the
                // bought key and the fifth is the level the item needs.
                var item = new Item("hair_tiara", "Tiara", "HairSalon", 100, 2, "HairSalon", "tiara");
                // An item needing level 2 stays locked at level 1 and opens at level 2.
                Assert.False(StoreHandler.CheckIfUnlocked(item, 1));
                Assert.True(StoreHandler.CheckIfUnlocked(item, 2));

                // Nothing is bought until Save is called; after that Load reads back 1 stored
                // under ITEM_BOUGHT_ followed by the UniqueID.
                Assert.False(StoreHandler.Load(item));
                StoreHandler.Save(item, true);
                Assert.True(StoreHandler.Load(item));
                Assert.Equal(1, PlayerPrefs.GetInt("ITEM_BOUGHT_hair_tiara", 0));

                // The buy configuration carries the cost, 100, as its only extra parameter, and
                // its title and yes label are fixed.
                var buy = StoreHandler.ReturnConfigurationBuyItem("Tiara", 100, "Gold");
                Assert.Equal(new object[] { 100 }, buy.ExtraParameters);
                Assert.Equal("Buy Item", buy.TitleLabel);
                Assert.Equal("Y", buy.YesButtonLabel);
                var noMoney = StoreHandler.ReturnConfigurationNoMoney();
                Assert.Equal("You don't have enough money to buy this item.", noMoney.QuestionLabel);
                Assert.Equal("NotSet", noMoney.YesButtonLabel);
                Assert.Equal("Sorry, you have to be level 3 to get this item", StoreHandler.ReturnConfigurationNotPassedRestrictionLevel(3).QuestionLabel);
            }
        }

        [Fact]
        public void Repositories_FilterByCategoryInLevelOrder_AndFindSpritesByImageId()
        {
            // The items are passed out of order. GetList("Spa") drops the Makeup item and sorts by
            // level, so "a" (level 1) comes before "b" (level 3).
            var items = new ItemRepository(new[]
            {
                new Item("b", "B", "Spa", 10, 3, "Spa", "b"),
                new Item("a", "A", "Spa", 10, 1, "Spa", "a"),
                new Item("c", "C", "Makeup", 10, 2, "Makeup", "c"),
            });
            Assert.Equal(new[] { "a", "b" }, items.GetList("Spa").Select(i => i.UniqueID));
            Assert.Null(items.Get("z"));

            using (new Game(boot: false))
            {
                var atlases = new AtlasInfoRepository(new SpriteInfoFactory());
                var atlas = atlases.Get("Makeup");
                Assert.Equal(new[] { "blush", "eyeshadow", "lip_gloss" }, atlas.SpriteInfos.Select(s => s.Name));
                Assert.Null(atlases.Get("NoSuchAtlas"));
                // The sprite repository returns the very Sprite object held by the atlas entry,
                // not a copy. A name from another atlas, such as tiara, gives null.
                var sprites = new SpriteInfoRepository(new SpriteInfoContext(new SpriteInfoFactory(), atlas.SpriteInfos));
                Assert.Same(atlas.SpriteInfos[1].TargetSprite, sprites.Get("eyeshadow").TargetSprite);
                Assert.Null(sprites.Get("tiara"));

                var ids = new ImageIDRepository(new System.Collections.Generic.Dictionary<string, ISpriteLocation> { { "x", new SpriteLocation("Makeup", "blush") } });
                Assert.Equal("blush", ids.Get("x").SpriteName);
                Assert.Null(ids.Get("y"));
            }
        }
    }
}
