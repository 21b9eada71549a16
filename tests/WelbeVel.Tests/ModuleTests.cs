/*
 * Covers the service modules. It checks gold and experience that persist across two starts on the
 * same prefs file, the level-up popup, loading of the debug panel, notification popups and their
 * answers, and audio settings with their mixer values and persistence. It also checks the model
 * types Currency, Experience, AudioModel, Progress and SaveLoadPlayerPrefs directly. Tests that
 * restart do not wrap the first Game in using: Restart disposes it before booting the second start
 * on the same prefs file, and the second Game is disposed by its using block.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.Notifications.Views;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.Settings.Audio.Models;
using Xunit;

namespace WelbeVel.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void GoldAndExperience_AreSavedAndShownAgainOnTheNextStart()
        {
            // A debug build is needed for the gold and XP debug buttons.
            var game = new Game(debug: true).ToMainMenu();
            // Two adds and one subtract leave 100 gold, and one XP click gives 50 XP.
            game.Run("click DebugAddGold", "click DebugAddGold", "click DebugSubtractGold", "click DebugAddXP");
            Assert.Equal("100", game.Text("GoldText"));
            Assert.Equal("50", game.Text("ExperienceText"));

            // Restart keeps PrefsFile, so the second start reads what the first one saved.
            using (var again = game.Restart().ToMainMenu())
            {
                Assert.Equal("100", again.Text("GoldText"));
                Assert.Equal("50", again.Text("ExperienceText"));
                // 50 XP is still level 1.
                Assert.Equal("1", again.Text("LevelText"));
                Assert.Equal(100, PlayerPrefs.GetInt("CURRENCY_Gold_Amount", 0));
                Assert.Equal(50, PlayerPrefs.GetInt("EXP_EXP", 0));
            }
        }

        [Fact]
        public void LevelUp_ShowsThePopupWithTheNewLevel()
        {
            using (var game = new Game(debug: true).ToMainMenu())
            {
                game.Run("click DebugAddXP");
                Assert.False(game.Get<Canvas>("LevelUpPopup").enabled);

                // The second click raises XP from 50 to 100, which crosses into level 2, while the
                // first click did not.
                game.Run("click DebugAddXP");

                Assert.True(game.Get<Canvas>("LevelUpPopup").enabled);
                Assert.Equal("2", game.Text("LevelUpLevel"));
                Assert.Equal("You unlocked 10 new items", game.Text("LevelUpItems"));
                Assert.Equal("2", game.Text("LevelText"));
                game.Run("click LevelUpClose");
                Assert.False(game.Get<Canvas>("LevelUpPopup").enabled);
            }
        }

        [Fact]
        public void DebugPanel_LoadsOnlyInADebugBuild()
        {
            using (var game = new Game().ToMainMenu())
            {
                // The scene names requested through the engine show whether the debug module was
                // loaded.
                Assert.DoesNotContain("Debugging", Engine.RequestedScenes);
                Assert.Null(game.Find("DebugRoot"));
            }
            using (var game = new Game(debug: true).ToMainMenu())
            {
                Assert.Contains("Debugging", Engine.RequestedScenes);
            }
        }

        [Fact]
        public void Popups_StartHiddenAndShowOnlyForTheirOwnType()
        {
            using (var game = new Game())
            {
                game.Run("wait 0.1");
                var popups = new[] { "QuitGame", "LevelUp", "BuyItem", "NoMoney", "Restriction" };
                Assert.All(popups, name => Assert.False(game.Get<Canvas>(name + "Popup").enabled));
                Assert.All(popups, name => Assert.Null(game.Find(name + "Panel")));

                // The dispatch goes through the NoMoneyPopup mediator's signal, yet only the
                // LevelUp canvas turns on. So each popup reacts only to its own notification type.
                game.Get<BaseNotificationMediator>("NoMoneyPopup")._showNotificationSignal.Dispatch(NotificationType.LevelUp);
                var shown = popups.Where(name => game.Get<Canvas>(name + "Popup").enabled).ToList();

                Assert.Equal(new[] { "LevelUp" }, shown);
            }
        }

        [Fact]
        public void QuitPrompt_NoAndCloseHideItAndYesQuits()
        {
            using (var game = new Game())
            {
                // A short wait lets the popups load, and the quit prompt works even before loading
                // has ended.
                game.Run("wait 0.1", "key Escape");
                Assert.Equal("Leaving already?", game.Text("QuitGameTitle"));
                game.Run("click QuitGameNo");
                Assert.False(game.Get<Canvas>("QuitGamePopup").enabled);

                // Close hides the prompt just like No does, and the next Escape shows it again.
                game.Run("key Escape", "click QuitGameClose", "key Escape");
                Assert.True(game.Get<Canvas>("QuitGamePopup").enabled);
                game.Run("click QuitGameYes");
                // Yes leaves the game through the engine's quit request.
                Assert.True(Engine.QuitRequested);
            }
        }

        [Fact]
        public void BuyPopup_ReportsTheAnswer()
        {
            using (var game = new Game())
            {
                game.Run("wait 0.1");
                var mediator = game.Get<BuyItemMediator>("BuyItemPopup");
                var answers = new List<bool>();
                mediator._reportItemBoughtSignal.AddListener(answers.Add);
                // The last three strings fill the yes, no and close labels, and 100 is the price.
                var configuration = new NotificationConfiguration("Buy Item", "Do you want to buy this Tiara for 100 Gold?", "Y", "N", "X", 100);

                mediator._showNotificationWithConfigurationSignal.Dispatch(NotificationType.BuyItem, configuration);
                Assert.Equal("Do you want to buy this Tiara for 100 Gold?", game.Text("BuyItemQuestion"));
                Assert.Equal("Y", game.Text("BuyItemYesLabel"));
                game.Run("click BuyItemNo");
                Assert.False(game.Get<Canvas>("BuyItemPopup").enabled);
                // The dialog is shown again so that Close can be tested after No hid it.
                mediator._showNotificationWithConfigurationSignal.Dispatch(NotificationType.BuyItem, configuration);
                game.Run("click BuyItemClose");
                Assert.False(game.Get<Canvas>("BuyItemPopup").enabled);

                // No answers once, close only hides the dialog; yes is answered through the boutique's purchase.
                Assert.Equal(new[] { false }, answers);
            }
        }

        [Fact]
        public void Settings_OpenChangeEachChannelAndKeepTheVolumeForTheNextStart()
        {
            var game = new Game().ToMainMenu();
            Assert.Null(game.Find("SettingsPanel"));
            game.Run("click SettingsButton");
            Assert.NotNull(game.Find("SettingsPanel"));

            // Each Down click lowers master by 10 on the -80 to 0 range, so two clicks give -20.
            // The slider value of -60 is passed straight through.
            game.Run("click MasterDown", "click MasterDown", "click MusicDown", "set SoundSlider -60");
            var mixer = (AudioMixer)typeof(WelbeVel.Modules.Settings.Audio.Views.BaseAudioSettingsView)
                .GetField("_audioMixer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(game.Get<WelbeVel.Modules.Settings.Audio.Views.MasterSettingsView>("MasterVolume"));
            mixer.GetFloat("MasterVolume", out float master);
            Assert.Equal(-20f, master);
            // The shown percentage is (value − min) / (max − min) × 100. For master that is (−20 +
            // 80) / 80 = 75, and for sound (−60 + 80) / 80 = 25.
            Assert.Equal("75", game.Text("MasterText"));
            Assert.Equal(0.75f, game.Get<Image>("MasterFill").fillAmount);
            Assert.Equal(-20f, game.Get<Slider>("MasterSlider").value);
            Assert.Equal("25", game.Text("SoundText"));

            // Three Up steps from -20 would go past 0, so the value stops at the maximum.
            game.Run("click MasterUp", "click MasterUp", "click MasterUp");
            Assert.Equal(0f, game.Get<Slider>("MasterSlider").value);

            game.Run("click MasterMute");
            var model = (IAudioModel)typeof(WelbeVel.Modules.Settings.Audio.Views.BaseAudioSettingsMediator)
                .GetField("_model", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(game.Get<WelbeVel.Modules.Settings.Audio.Views.MasterSettingsMediator>("MasterVolume"));
            Assert.True(model.Mute);
            // Muting locks the slider, and a second Mute click unlocks it.
            Assert.False(game.Get<Slider>("MasterSlider").interactable);
            game.Run("click MasterMute");
            Assert.True(game.Get<Slider>("MasterSlider").interactable);
            game.Run("click SettingsClose");
            Assert.Null(game.Find("SettingsPanel"));

            using (var again = game.Restart().ToMainMenu())
            {
                again.Run("click SettingsButton");
                // Master was back at 0 before the restart, so it shows 100. Music lost one step,
                // and −10 gives (70 / 80) × 100 = 87.5. The sound slider keeps −60.
                Assert.Equal("100", again.Text("MasterText"));
                Assert.Equal("87.5", again.Text("MusicText"));
                Assert.Equal(-60f, again.Get<Slider>("SoundSlider").value);
            }
        }

        [Fact]
        public void Currency_ClampsAddAndSubtractButNotLoading_AndUnlimitedFillsToMax()
        {
            // The arguments are name, minimum 0, maximum 100, and not unlimited.
            var currency = new Currency("Gold", 0, 100, false);
            // Adding 150 to 0 stops at the maximum of 100, and subtracting 130 from 100 stops at
            // 0.
            currency.AddAmount(150);
            Assert.Equal(100, currency.Amount);
            currency.SubtractAmount(130);
            Assert.Equal(0, currency.Amount);
            // Loading a stored amount sets it directly with no clamp, so 500 stays.
            currency.SetCurrentAmount(500);
            Assert.Equal(500, currency.Amount);

            // Unlimited mode starts at the maximum, and subtracting leaves the amount there.
            var unlimited = new Currency("Gold", 0, 100, true);
            Assert.Equal(100, unlimited.Amount);
            unlimited.SubtractAmount(0);
            Assert.Equal(100, unlimited.Amount);
            unlimited.SubtractAmount(40);
            Assert.Equal(100, unlimited.Amount);

            // A bar's progress is measured from its minimum.
            Assert.Equal(0.5f, new WelbeVel.Modules.Objectives.Config.Progress(100, 200, 150).ProgressValue);
            Assert.Equal(0f, new WelbeVel.Modules.Objectives.Config.Progress(100, 200, 100).Percentage);
        }

        [Fact]
        public void Experience_LevelsByThresholds_AndLoadingAnnouncesNoLevelUp()
        {
            var experience = new Experience("EXP");
            int levelUps = 0;
            var changes = new List<int>();
            experience.OnLevelUp += () => levelUps++;
            experience.OnXpChanged += changes.Add;

            // Setting a loaded amount of 260 puts the level at 3 without raising OnLevelUp, but it
            // does raise OnXpChanged. 260 lies between the thresholds of 250 and 450.
            experience.SetCurrentAmount(260);
            Assert.Equal(3, experience.Level);
            Assert.Equal(0, levelUps);
            Assert.Equal(250, experience.GetXPForLastLevel());
            Assert.Equal(450, experience.GetXPForNextLevel());

            // 260 + 500 = 760 reaches level 5, and jumping from 3 to 5 counts as two level-up
            // events.
            experience.Add(500);
            Assert.Equal(5, experience.Level);
            Assert.Equal(2, levelUps);
            Assert.Equal(new[] { 260, 760 }, changes);
        }

        [Fact]
        public void AudioModel_ClampsOnlyTheSteps()
        {
            var model = new AudioModel();
            model.SetMinMaxValues(-80, 0);
            // SetVolume is not clamped, so 10 stays above the maximum of 0. AddVolume clamps 10 +
            // 5 down to 0, and SubstractVolume clamps 0 − 100 up to −80.
            model.SetVolume(10);
            Assert.Equal(10, model.Volume);
            model.AddVolume(5);
            Assert.Equal(0, model.Volume);
            model.SubstractVolume(100);
            Assert.Equal(-80, model.Volume);
        }

        [Fact]
        public void SaveLoadPlayerPrefs_KeepsIntsAndBooleansUnderTheirKeys()
        {
            // With boot set to false, the test gets a fresh prefs file without starting the
            // player, which is enough for using PlayerPrefs.
            using (new Game(boot: false))
            {
                var saveLoad = new SaveLoadPlayerPrefs();
                saveLoad.SetInt("CURRENCY_Gold_Amount", 42);
                saveLoad.SetBoolean("CURRENCY_Gold_UnlimitedMode", true);
                Assert.Equal(42, saveLoad.GetInt("CURRENCY_Gold_Amount", 0));
                Assert.True(saveLoad.GetBoolean("CURRENCY_Gold_UnlimitedMode"));
                // A boolean is stored as an int under the same key, with 1 for true.
                Assert.Equal(1, PlayerPrefs.GetInt("CURRENCY_Gold_UnlimitedMode", 0));

                // After deletion, GetInt returns the default that was passed in, and a key that
                // was never set reads as false.
                saveLoad.Deletekey("CURRENCY_Gold_Amount");
                Assert.Equal(7, saveLoad.GetInt("CURRENCY_Gold_Amount", 7));
                Assert.False(saveLoad.GetBoolean("EXP_EXP"));
            }
        }
    }
}
