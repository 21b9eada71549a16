/*
 * Exercises scene components through a Game driven by "click" and "wait" commands, checking
 * objects by name before and after the simulated time passes. Some tests instead build a component
 * by hand. Scenes.Set fills its private fields by name, often while its object is inactive, so it
 * wakes with them already set. Along the way the tests cover timed animations, Randomize ranges,
 * particle overrides, the dress pool, tabs, scroll arrows, objective reactions, and the mascot,
 * hint, more-games and locked-button behaviours.
 */
using System.IO;
using System.Linq;
using Assets.PrincessCastleStory.Scripts.Tabs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenrodor;

namespace WelbeVel.Tests
{
    public class ComponentTests
    {
        [Fact]
        public void Animations_FillAndScaleFollowTheirProgress()
        {
            using (var game = new Game().ToMainMenu())
            {
                // The result screen is switched on by hand, and one of its grandchildren gets zero
                // scale first so that it starts from nothing.
                var screen = game.Find("Result").transform.GetChild(0);
                screen.GetChild(0).GetChild(0).localScale = Vector3.zero;
                screen.gameObject.SetActive(true);
                // Both animations run for 1 second. After 0.5 seconds each should be about
                // halfway, and the range allows for frame steps.
                game.Get<FilledImageAnimation>("ResultXpBar").StartAnimation(1);
                game.Get<ScaleAnimation>("Star1").StartAnimation(1);
                game.Run("wait 0.5");

                Assert.InRange(game.Get<Image>("ResultXpBar").fillAmount, 0.45f, 0.55f);
                Assert.InRange(game.Find("Star1").transform.localScale.x, 0.45f, 0.55f);

                // Only the bar is reset. After a further second its fill stays at 0, while the
                // star, left running, ends at full scale 1.
                game.Get<FilledImageAnimation>("ResultXpBar").ResetAnimation();
                game.Run("wait 1");
                Assert.Equal(0, game.Get<Image>("ResultXpBar").fillAmount);
                Assert.Equal(1, game.Find("Star1").transform.localScale.x);

                // A reset before the object first wakes keeps its own scale as the default.
                var badge = new GameObject("Badge");
                // The badge is deactivated before its ScaleAnimation is added, so the first reset
                // runs before the component has woken.
                badge.SetActive(false);
                var scale = badge.AddComponent<ScaleAnimation>();
                scale.ResetAnimation();
                badge.SetActive(true);
                scale.ResetAnimation();
                Assert.Equal(Vector3.one, badge.transform.localScale);
            }
        }

        [Fact]
        public void Randomize_StaysWithinItsRangeOrAroundItsFirstPick()
        {
            // Scenes.Set returns the object it filled. With keepInRange off, every one of the 50
            // draws lies between 1 and 2.
            var free = (Randomize)Scenes.Set(new Randomize(), "_isEnabled", true, "_randomMin", 1f, "_randomMax", 2f);
            Assert.All(Enumerable.Range(0, 50).Select(i => free.ReturnRandomValue()), v => Assert.InRange(v, 1f, 2f));

            // With keepInRange on, the 50 later draws must stay within 0.3 of the first pick,
            // whatever that pick was inside 5–6.
            var kept = (Randomize)Scenes.Set(new Randomize(), "_isEnabled", true, "_keepInRange", true, "_randomMin", 5f, "_randomMax", 6f, "_randomFactor", 0.1f);
            float first = kept.ReturnRandomValue();
            Assert.All(Enumerable.Range(0, 50).Select(i => kept.ReturnRandomValue()), v => Assert.InRange(v, first - 0.3f, first + 0.3f));
        }

        [Fact]
        public void ParticleCollection_RandomBeatsFixed_AndANullEntryStopsTheOverrides()
        {
            using (var game = new Game().ToMainMenu())
            {
                // Opening the spa and waiting 0.1 seconds lets its particle collection apply its
                // overrides. SpaSparkle2 ends up with a random duration between 1 and 2, a fixed
                // start delay of 0.5, and a single play.
                game.Run("click SpaButton", "wait 0.1");
                var sparkle = game.Get<ParticleSystem>("SpaSparkle2");
                Assert.InRange(sparkle.duration, 1f, 2f);
                Assert.Equal(0.5f, sparkle.startDelay);
                Assert.Equal(1, sparkle.playCount);

                var first = new GameObject("First").AddComponent<ParticleSystem>();
                var last = new GameObject("Last").AddComponent<ParticleSystem>();
                // The null sits between the two entries. The first system gets the fixed 3 because
                // the Randomize objects keep their default fields. The last system stays at 5
                // because the overrides stop at the null.
                var data = new[] { (ParticleData)Scenes.Set(new ParticleData(), "_particleSystem", first), null, (ParticleData)Scenes.Set(new ParticleData(), "_particleSystem", last) };
                var collection = new GameObject("Collection").AddComponent<ParticleCollection>();
                Scenes.Set(collection, "_particles", data, "_overrideDuration", 3f, "_randomDuration", new Randomize(), "_randomStartDelay", new Randomize());
                collection.OverrideValues();

                Assert.Equal(3f, first.duration);
                Assert.Equal(5f, last.duration);
            }
        }

        [Fact]
        public void ItemPool_ShowsOneItemAndTogglesTheShownOne()
        {
            using (var game = new Game().ToMainMenu())
            {
                // The dress-up scene starts with Dress1 shown. Picking Dress2 swaps it in, and
                // picking Dress2 again hides it, so no dress in the wardrobe stays active.
                game.Run("click DressupButton", "wait 0.1");
                Assert.NotNull(game.Find("DressupDress1"));

                game.Run("click DressupPickDress2");
                Assert.Null(game.Find("DressupDress1"));
                Assert.NotNull(game.Find("DressupDress2"));

                game.Run("click DressupPickDress2");
                Assert.Null(game.Find("DressupDress2"));
                Assert.True(game.Find("DressupWardrobe").transform.Cast<Transform>().All(t => !t.name.StartsWith("DressupDress") || !t.gameObject.activeSelf));
            }
        }

        [Fact]
        public void Tabs_ShowOneTabAtATimeAndBringItToTheFront()
        {
            using (var game = new Game().ToMainMenu())
            {
                Assert.NotNull(game.Find("NewsTab"));
                Assert.Null(game.Find("TipsTab"));

                // Switching to Tips hides News and moves TipsTab to the last child, which Unity UI
                // draws on top.
                game.Run("click TipsTabButton");
                Assert.Null(game.Find("NewsTab"));
                var tabs = game.Find("Tabs").transform;
                Assert.Equal("TipsTab", tabs.GetChild(tabs.childCount - 1).name);

                var news = tabs.Cast<Transform>().First(t => t.name == "NewsTab").GetComponent<ReorderHierachy>();
                // The sibling indices go 0 after SetAsFirstSibling, then 2 after MoveUp(2), then 1
                // after MoveDown(1). MoveUp therefore raises the index.
                news.SetAsFirstSibling();
                news.MoveUp(2);
                Assert.Equal(2, news.transform.GetSiblingIndex());
                news.MoveDown(1);
                Assert.Equal(1, news.transform.GetSiblingIndex());
            }
        }

        [Fact]
        public void ScrollArrows_PushTheListAndNudgeItOffTheEdge()
        {
            using (var game = new Game().ToMainMenu())
            {
                game.Run("click BoutiqueButton");
                var scroll = game.Get<ScrollRect>("BoutiqueList");
                scroll.horizontalNormalizedPosition = 1;
                // From the right edge, 1, two left clicks nudge the position to 0.99 and leave
                // velocity.x at 1000. From the left edge, one right click nudges it to 0.01 and
                // leaves 500. The figures fit each click adding or taking 500: 0+500+500=1000,
                // then 1000−500=500.
                game.Run("click BoutiqueScrollLeft", "click BoutiqueScrollLeft");
                Assert.Equal(0.99f, scroll.horizontalNormalizedPosition);
                Assert.Equal(1000f, scroll.velocity.x);

                scroll.horizontalNormalizedPosition = 0;
                game.Run("click BoutiqueScrollRight");
                Assert.Equal(0.01f, scroll.horizontalNormalizedPosition);
                Assert.Equal(500f, scroll.velocity.x);
            }
        }

        [Fact]
        public void ObjectiveReactions_SoundsChainAndEnd_TheEffectPlaysOnEachCompletion()
        {
            using (var game = new Game().ToMainMenu())
            {
                // Completing objective 1_1 first plays DressupObjectiveSound, whose Show line ends
                // in "(playing)", while the cheer is still silent. The effect plays once.
                game.Run("click DressupButton", "click DressupTrigger1_1");
                Assert.Equal(" (playing)", game.Player.Show("DressupObjectiveSound").Split('\n')[0].Replace("DressupObjectiveSound", string.Empty));
                Assert.False(game.Get<AudioSource>("DressupCheer").isPlaying);
                Assert.Equal(1, game.Get<ParticleSystem>("DressupObjectiveEffect").playCount);

                // After 0.6 seconds the objective sound object is gone and the cheer has started,
                // so the sounds run one after another.
                game.Run("wait 0.6");
                Assert.Null(game.Find("DressupObjectiveSound"));
                Assert.True(game.Get<AudioSource>("DressupCheer").isPlaying);

                // The effect plays again on the next completion once it has ended.
                game.Run("click DressupReset", "wait 5", "click DressupTrigger1_1");
                Assert.Equal(2, game.Get<ParticleSystem>("DressupObjectiveEffect").playCount);

                // A reaction whose action holds no IAction, and that has no objective view, follows the completion alone.
                var extra = new GameObject("Extra");
                // The EnableObjective gets DressupGame as its Action while switched off. Turning
                // it on and off must log no error.
                extra.SetActive(false);
                Scenes.Set(extra.AddComponent<WelbeVel.Modules.Objectives.Config.EnableObjective>(), "Action", game.Find("DressupGame"));
                extra.SetActive(true);
                extra.SetActive(false);
                Assert.Empty(Engine.Errors);
            }
        }

        [Fact]
        public void SceneComponents_HintGoes_MascotAnimates_MoreGamesOpens_ButtonControlLocks()
        {
            using (var game = new Game().ToMainMenu())
            {
                game.Run("click SpaButton", "wait 0.1");
                var mascot = game.Find("SpaMascot");
                // The mascot is given a tilt first. One click rewinds its Animation once, stops
                // it, and sets rotation z back to 0.
                mascot.transform.localRotation = new Quaternion { z = 0.5f, w = 1 };
                game.Run("click SpaMascot");
                Assert.Equal(1, mascot.GetComponent<Animation>().rewindCount);
                Assert.False(mascot.GetComponent<Animation>().isPlaying);
                Assert.Equal(0, mascot.transform.localRotation.z);

                // The hint is shown on entry and gone within 3 seconds.
                Assert.NotNull(game.Find("SpaHint"));
                game.Run("wait 3");
                Assert.Null(game.Find("SpaHint"));

                // The stub's OpenURL prints to Console.Out, so output is captured around the click
                // and the console is restored before asserting.
                var output = new StringWriter();
                var console = System.Console.Out;
                System.Console.SetOut(output);
                game.Run("click MoreGamesButton");
                System.Console.SetOut(console);
                Assert.Contains("open url: " + WelbeVel.Modules.Common.Global.MoreGameUrl, output.ToString());

                // Once SetInteractive(false) is called, the click reply reports "not interactable"
                // and the boutique stays closed.
                game.Get<InteractiveButtonControl>("BoutiqueButton").SetInteractive(false);
                Assert.Contains("not interactable", game.Run("click BoutiqueButton"));
                Assert.False(game.Get<Canvas>("Boutique").enabled);
            }
        }
    }
}
