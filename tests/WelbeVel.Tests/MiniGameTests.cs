/*
 * Exercises the mini games from the main menu: objective triggers that complete after about a
 * second, stage and continue buttons that follow the stage state, closing versus ending, the ad
 * request and reward screen, and the Result arithmetic. Some tests read private fields by
 * reflection or set them through Scenes.Set to check objective state and animation edge cases.
 * PlaySpa and the Also extension chain booting, opening the menu and opening the spa into one
 * expression, so a single using block owns the whole game.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.MiniGames.Views;
using Xunit;

namespace WelbeVel.Tests
{
    public class MiniGameTests
    {
        private static Game PlaySpa()
        {
            // Also runs the command and returns the same Game, so the using block in each caller
            // still disposes it.
            return new Game().ToMainMenu().Also(g => g.Run("click SpaButton"));
        }

        [Fact]
        public void MiniGame_TriggersCompleteStatesAndTheButtonsFollowTheState()
        {
            using (var game = PlaySpa())
            {
                // Timer triggers need just over one second, and 1.1 seconds leaves a margin. One
                // completed objective is not enough: the continue button appears only after both
                // stage-one objectives are done.
                game.Run("click SpaTrigger1_1", "wait 1.1");
                // On the first stage only Next is usable, and on the second stage only Prev is
                // usable.
                Assert.False(game.Get<Button>("SpaPrev").interactable);
                Assert.True(game.Get<Button>("SpaNext").interactable);
                Assert.Null(game.Find("SpaContinue1"));
                game.Run("click SpaTrigger1_2", "wait 1.1");
                Assert.NotNull(game.Find("SpaContinue1"));

                game.Run("click SpaContinue1");
                Assert.Null(game.Find("SpaContinue1"));
                Assert.Null(game.Find("SpaStage1"));
                Assert.NotNull(game.Find("SpaStage2"));
                Assert.True(game.Get<Button>("SpaPrev").interactable);
                Assert.False(game.Get<Button>("SpaNext").interactable);

                // Reset goes back to stage one, so Prev is disabled again.
                game.Run("click SpaReset");
                Assert.NotNull(game.Find("SpaStage1"));
                Assert.False(game.Get<Button>("SpaPrev").interactable);
            }
        }

        [Fact]
        public void Close_RemovesTheMiniGameWithoutAResult()
        {
            using (var game = PlaySpa())
            {
                game.Run("click SpaTrigger1_1", "wait 1.1", "click SpaClose");

                Assert.Null(game.Find("SpaRoot"));
                Assert.False(game.Get<Canvas>("Result").enabled);
                // Closing must not request an ad, unlike ending, which is tested below.
                Assert.Equal(0, AdsHandler.Instance.LoadAdCount);
            }
        }

        [Fact]
        public void End_AsksForAnAd_ShowsTheResultAndCreditsTheRewards()
        {
            using (var game = PlaySpa())
            {
                // Both triggers are clicked before a single wait, so both timers finish within the
                // same 1.1 seconds.
                game.Run("click SpaTrigger1_1", "click SpaTrigger1_2", "wait 1.1", "click SpaEnd");

                Assert.Null(game.Find("SpaRoot"));
                Assert.Equal(1, AdsHandler.Instance.LoadAdCount);
                Assert.True(game.Get<ParticleSystem>("EffectParticles").enableEmission);
                Assert.True(game.Get<Canvas>("Result").enabled);
                Assert.Equal("Xp : 50", game.Text("ResultXp"));
                Assert.Equal("Gold : 30", game.Text("ResultGold"));
                // Rewards are credited only after the result animations. Gold still reads 0 at 0.7
                // seconds and reads 30 by 2.0 seconds, when the first star has reached full scale
                // and the second has not.
                Assert.Equal("0", game.Text("GoldText"));

                game.Run("wait 0.7");
                Assert.Equal("0", game.Text("GoldText"));
                game.Run("wait 1.3");
                Assert.Equal(Vector3.one, game.Find("Star1").transform.localScale);
                Assert.NotEqual(Vector3.one, game.Find("Star2").transform.localScale);
                Assert.Equal("30", game.Text("GoldText"));
                Assert.Equal("50", game.Text("ExperienceText"));
                // The credited gold is also written to player prefs under the currency key.
                Assert.Equal(30, PlayerPrefs.GetInt("CURRENCY_Gold_Amount", 0));

                game.Run("click ResultClose");
                Assert.Null(game.Find("ResultScreen"));
            }
        }

        [Fact]
        public void AdRemoval_SkipsTheAd()
        {
            using (var game = PlaySpa())
            {
                // The flag is set before the end click. No objective is completed here, yet the
                // result screen still opens and no ad is requested.
                WelbeVelSystem.IsAdRemovalBought = true;
                game.Run("click SpaEnd");

                Assert.Equal(0, AdsHandler.Instance.LoadAdCount);
                Assert.NotNull(game.Find("ResultScreen"));
            }
        }

        [Fact]
        public void Dressup_ButtonObjectivesCompleteAtOnce()
        {
            using (var game = new Game().ToMainMenu())
            {
                // Dressup objectives complete on click, so no wait is needed before each continue
                // button appears.
                game.Run("click DressupButton", "click DressupTrigger1_1", "click DressupTrigger1_2");
                Assert.NotNull(game.Find("DressupContinue1"));
                // The three stages are finished in one go, followed by a single 3-second wait for
                // the result animations. The full run gives 200 XP and 120 gold.
                game.Run("click DressupContinue1", "click DressupTrigger2_1", "click DressupContinue2", "click DressupTrigger3_1", "click DressupEnd", "wait 3");

                Assert.Equal("Xp : 200", game.Text("ResultXp"));
                Assert.Equal("120", game.Text("GoldText"));
            }
        }

        [Fact]
        public void Analytics_EventsReachTheAnalyticsService()
        {
            using (var game = PlaySpa())
            {
                // Exactly these two events arrive, in this order: opening the menu, then starting
                // the spa.
                Assert.Equal(new[] { "main_menu_opened", "spa_started" }, AnalyticsHandler.Instance.Events);
            }
        }

        [Fact]
        public void Result_ScalesRewardsAndStarsByTheCompletedShare()
        {
            // Four objectives with three completed: Fraction = 3/4 = 0.75, Percentage = 75,
            // CalculateResult(200) = 200 × 0.75 = 150, and CalculateStars(3) = 3 × 0.75 = 2.25.
            var result = new Result(MiniGameName.Spa, 4, 3);
            Assert.Equal(0.75f, result.Fraction);
            Assert.Equal(75f, result.Percentage);
            Assert.Equal(150f, result.CalculateResult(200), 3);
            Assert.Equal(2.25f, result.CalculateStars(3), 3);
            // Equality compares values, and the mini game name is part of it, so the same counts
            // under Makeup are not equal.
            Assert.True(new Result(MiniGameName.Spa, 4, 3) == result);
            Assert.True(new Result(MiniGameName.Makeup, 4, 3) != result);
        }

        [Fact]
        public void States_SoftResetKeepsCompletedObjectives_HardResetClearsThem()
        {
            using (var game = PlaySpa())
            {
                var first = game.Get<WelbeVel.Modules.Objectives.Views.BaseActionView>("SpaAction1_1");
                var second = game.Get<WelbeVel.Modules.Objectives.Views.BaseActionView>("SpaAction1_2");

                // Next followed by Prev is a soft reset of stage one: the completed first
                // objective stays completed and the second stays open. The Reset button is a hard
                // reset that clears both.
                game.Run("click SpaTrigger1_1", "wait 1.1", "click SpaNext", "click SpaPrev");
                Assert.True(IsCompleted(first));
                Assert.False(IsCompleted(second));

                game.Run("click SpaReset");
                Assert.False(IsCompleted(first));
                Assert.False(IsCompleted(second));
            }
        }

        [Fact]
        public void TimerAction_CompletesAfterItsTimeAndNotAgainUntilReset()
        {
            using (var game = PlaySpa())
            {
                var action = game.Get<WelbeVel.Modules.Objectives.Views.BaseActionView>("SpaAction1_1");
                int completions = 0;
                action.OnCompleted += () => completions++;

                // 0.9 seconds is short of the timer, and adding 0.2 reaches 1.1 and completes it
                // once. Clicking the trigger again and waiting another 1.1 seconds leaves the
                // count at one, because a completed action does not fire again until a reset.
                game.Run("click SpaTrigger1_1", "wait 0.9");
                Assert.Equal(0, completions);
                game.Run("wait 0.2", "click SpaTrigger1_1", "wait 1.1");
                Assert.Equal(1, completions);
            }
        }

        [Fact]
        public void CollectionAnimations_ClampTheCountAndRaiseTotalOnceAllHavePlayed()
        {
            using (var game = new Game().ToMainMenu())
            {
                // Waiting one step lets the result screen objects exist, and activating its first
                // child makes the Stars and Bars collections findable.
                game.Run("wait 0.1");
                var result = game.Find("Result");
                result.transform.GetChild(0).gameObject.SetActive(true);
                var stars = game.Get<CollectionAnimations>("Stars");
                var events = new List<string>();
                stars.OnAnimationCompleted += () => events.Add("one");
                stars.OnTotalAnimationCompleted += () => events.Add("total");

                var bars = game.Get<CollectionAnimations>("Bars");
                bars.OnTotalAnimationCompleted += () => events.Add("bars total");
                // A count of zero raises the total event at once, with no per-animation events.
                bars.Init(0, 0.5f);
                Assert.Equal(new[] { "bars total" }, events);

                events.Clear();
                // Ten is clamped to the number of star animations, giving three "one" events
                // followed by "total".
                stars.Init(10, 0.5f);
                game.Run("wait 2");
                Assert.Equal(new[] { "one", "one", "one", "total" }, events);

                // A total handler may start the sequence again.
                int replays = 0;
                // The replay counter allows only one restart. The first total starts a two-star
                // run from inside the handler, and that run later raises its own total. On the
                // second total the handler does nothing, so the sequence does not loop.
                stars.OnTotalAnimationCompleted += () => { if (replays++ == 0) stars.Init(2, 0.5f); };
                events.Clear();
                stars.Init(1, 0.5f);
                game.Run("wait 2");
                Assert.Equal(new[] { "one", "total", "one", "one", "total" }, events);

                // An object without an animation is skipped by a reset.
                var plain = new GameObject("Plain").AddComponent<CollectionAnimations>();
                // This object has no animation, and ResetAnimations must skip it without throwing.
                Scenes.Set(plain, "_animationObjects", new[] { new GameObject("NoAnimation") });
                plain.ResetAnimations();
            }
        }

        [Fact]
        public void DebugBuild_KeyTCompletesTheDebugObjectiveAndResetClearsIt_OtherBuildsHaveNone()
        {
            using (var game = new Game(debug: true).ToMainMenu())
            {
                game.Run("click SpaButton", "key T");
                // In a debug build, key T completes the debug objective, and this alone does not
                // bring up the continue button.
                Assert.Contains("SpaDebugAction (completed)", game.Player.Show("SpaDebugAction"));
                Assert.Null(game.Find("SpaContinue1"));
                game.Run("click SpaReset");
                Assert.False(game.Get<WelbeVel.Modules.Objectives.Views.DebugAction>("SpaDebugAction").Completed);
            }
            using (var game = PlaySpa())
            {
                // Without the debug flag, the debug objective is not present at all.
                Assert.Null(game.Find("SpaDebugObjective"));
            }
        }

        private static bool IsCompleted(WelbeVel.Modules.Objectives.Views.BaseActionView action)
        {
            // Reads the private completion flag by reflection, so the state can be checked
            // directly without relying on events.
            return (bool)typeof(WelbeVel.Modules.Objectives.Views.BaseActionView)
                .GetField("_isCompleted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(action);
        }
    }

    internal static class GameExtensions
    {
        /// <summary>
        /// Runs the action and returns the same instance, so it can be chained straight after a
        /// constructor.
        /// </summary>
        public static Game Also(this Game game, System.Action<Game> action)
        {
            action(game);
            return game;
        }
    }
}
