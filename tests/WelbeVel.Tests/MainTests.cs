/*
 * Drives a booted player through typed commands and checks the start flow: the module scenes
 * requested in a fixed order during loading, the loading bar's fill, the start button opening the
 * main menu, and the escape key's quit prompt. Each test disposes its Game, which resets the
 * shared engine state that these tests read through Engine.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Main.Views;
using WelbeVel.Modules.Notifications.Config;
using Xunit;

namespace WelbeVel.Tests
{
    public class MainTests
    {
        [Fact]
        public void Boot_LoadsTheModulesInOrderThenShowsTheStartButton()
        {
            using (var game = new Game())
            {
                Assert.Equal("Loading", game.Text("LoadingText"));
                Assert.Null(game.Find("StartButton"));

                game.Run("wait 5.5");

                // The order is part of the check, so adding or moving a module in the load
                // sequence changes this list.
                Assert.Equal(new[] { "Main", "Settings", "PersistantData", "Ads", "Analytics", "IAP", "Database", "Notifications" }, Engine.RequestedScenes);
                Assert.Null(game.Find("LoadingBar"));
                Assert.NotNull(game.Find("StartButton"));
                Assert.Empty(Engine.Errors);
            }
        }

        [Fact]
        public void LoadingBar_FillsOverTheLoadTime()
        {
            using (var game = new Game())
            {
                game.Run("wait 2.5");

                // A range rather than an exact value leaves room for frame timing, since at 2.5
                // seconds the bar should be about half full.
                Assert.InRange(game.Get<Image>("LoadingBar").fillAmount, 0.45f, 0.55f);
                Assert.Null(game.Find("StartButton"));
            }
        }

        [Fact]
        public void StartButton_LoadsTheMainMenuAndHidesTheStartCanvas()
        {
            using (var game = new Game().ToMainMenu())
            {
                Assert.Equal("MainMenu", Engine.RequestedScenes.Last());
                Assert.NotNull(game.Find("MainMenuRoot"));
                Assert.False(game.Get<Canvas>("StartCanvas").enabled);
            }
        }

        [Fact]
        public void Escape_AsksToQuitOnceUntilNotificationsAreEnabledAgain()
        {
            using (var game = new Game())
            {
                var mediator = game.Get<QuitGameMediator>("QuitGame");
                int prompts = 0;
                mediator._showNotificationSignal.AddListener(type => prompts += type == NotificationType.QuitGame ? 1 : 0);

                // Two presses give only one prompt, because later Escape presses are ignored until
                // the enable signal below is dispatched.
                game.Run("wait 5.5", "key Escape", "key Escape");
                Assert.Equal(1, prompts);

                mediator._enableNotificationsSignal.Dispatch();
                game.Run("key Escape");
                Assert.Equal(2, prompts);
            }
        }
    }
}
