using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using WelbeVel.Modules.IAP.Config;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Common
{
    /// <summary>
    /// Game-wide settings: which modules load, the currency and experience, the stars and the
    /// rewards of each mini-game.
    /// </summary>
    public static class Global
    {
        public static bool SettingsModuleEnabled = true;
        public static bool PersistentModuleEnabled = true;
        public static bool AdsModuleEnabled = true;
        public static bool AnalyticsModuleEnabled = true;
        public static bool IAPModuleEnabled = true;
        public static bool DatabaseModuleEnabled = true;
        public static bool NotificationModuleEnabled = true;

        public static string MoreGameUrl = "https://example.com/more-games";

        public static string CurrencyName = "Gold";
        public static int CurrencyMin = 0;
        public static int CurrencyMax = 99999;

        public static string ExperienceName = "EXP";

        public static float MaxStars = 3;

        /// <summary>
        /// The resource holding one currency pack a line, as JSON.
        /// </summary>
        private const string CURRENCY_PACKS = "CurrencyPacks";

        private static CurrencyPack[] _currencyPacks;

        private static readonly Dictionary<MiniGameName, MiniGameData> _miniGameData = new Dictionary<MiniGameName, MiniGameData>
        {
            { MiniGameName.Spa, new MiniGameData(100, 60) },
            { MiniGameName.Manicure, new MiniGameData(120, 80) },
            { MiniGameName.Pedicure, new MiniGameData(120, 80) },
            { MiniGameName.HairSalon, new MiniGameData(150, 100) },
            { MiniGameName.Makeup, new MiniGameData(150, 100) },
            { MiniGameName.Dressup, new MiniGameData(200, 120) },
        };

        /// <summary>
        /// Debug-only modules load when the build is a debug build.
        /// </summary>
        public static bool DEBUGGING
        {
            get { return Debug.isDebugBuild; }
        }

        /// <summary>
        /// Loaded once from Resources; empty when the resource is missing.
        /// </summary>
        public static CurrencyPack[] CurrencyPacks
        {
            get
            {
                if (_currencyPacks == null)
                {
                    TextAsset packs = Resources.Load<TextAsset>(CURRENCY_PACKS);
                    _currencyPacks = packs == null ? new CurrencyPack[0] : packs.text.Split('\n')
                        .Where(line => line.Trim().Length > 0)
                        .Select(line => JsonUtility.FromJson<CurrencyPack>(line))
                        .ToArray();
                }

                return _currencyPacks;
            }
        }

        public static MiniGameData ReturnDataWithName(MiniGameName name)
        {
            return _miniGameData[name];
        }
    }
}
