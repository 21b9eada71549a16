using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelbeVel.Tests
{
    /// <summary>
    /// One start of the player with a fresh prefs file (or a given one, for a second start).
    /// </summary>
    public sealed class Game : IDisposable
    {
        public Game(bool debug = false, string prefsFile = null, bool boot = true)
        {
            PrefsFile = prefsFile ?? Path.Combine(Path.GetTempPath(), "welbevel-" + Guid.NewGuid().ToString("N") + ".prefs");
            Player = new Player(debug, PrefsFile);
            if (boot)
            {
                Player.Boot();
            }
        }

        public Player Player { get; private set; }
        public string PrefsFile { get; private set; }

        /// <summary>Runs typed commands, as a player would.</summary>
        public string Run(params string[] commands)
        {
            return string.Concat(commands.Select(Player.Execute));
        }

        /// <summary>Boots, waits for the loading screen and opens the main menu.</summary>
        public Game ToMainMenu()
        {
            Run("wait 5.5", "click StartButton");
            return this;
        }

        public GameObject Find(string name)
        {
            return Player.Find(name);
        }

        public T Get<T>(string name)
        {
            var go = Find(name);
            Assert.True(go != null, name + " is not active");
            return go.GetComponent<T>();
        }

        public string Text(string name)
        {
            return Get<UnityEngine.UI.Text>(name).text;
        }

        public void Dispose()
        {
            Engine.Reset();
        }

        /// <summary>A second start on the same prefs, after this one ends.</summary>
        public Game Restart(bool debug = false)
        {
            Dispose();
            return new Game(debug, PrefsFile);
        }
    }
}
