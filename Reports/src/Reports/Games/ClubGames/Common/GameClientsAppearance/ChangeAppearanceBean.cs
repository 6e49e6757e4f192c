/*
 * Holds the state shared between ChangeAppearanceActionLogic and the appearance form: the tag and
 * visibility lists, the loaded default and per-face settings, and callback fields. The logic sets
 * Save, and it invokes OnDataLoaded and OnSaveCompleted only when they are assigned.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    internal class ChangeAppearanceBean
    {
        public PredefinedTags PredefinedTags { get; set; }

        public IDictionary<BLBaseGUID, string> LevelVisibilityTypes { get; set; }

        public Action OnDataLoaded;

        public string Face { get; set; }
        public BLGameClientAppearance DefaultSettings { get; set; }
        /// <summary>
        /// Keyed by face name. The default settings, whose face name is empty, live only in
        /// DefaultSettings.
        /// </summary>
        public IDictionary<string, BLGameClientAppearance> FaceSettingsList { get; set; }

        public bool HasFeatureWindfall { get; set; }

        public WebDocPageUrl WebDocPageUrl { get; set; }

        public Action Save;
        public Action<bool> OnSaveCompleted;
    }
}
