/*
 * Carries a suspicion settings editor's data and callbacks: a Save action, two callbacks taking a
 * bool, the editable settings, two flags and a doc page link; nothing is initialised here.
 */
using System;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.FraudControl.SuspicionSettings;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings
{
    using Helpers;

    internal class SuspicionSettingsBean
    {
        public Action Save;
        public Action<bool> OnSave;
        public Action<bool> OnSuspicionSettingsLoad;
        public BLSuspicionSettingsEditable SuspicionSettingsEditable { get; set; }
        public bool IsBlackList { get; set; }
        public bool SuspicionPlayerBetPayoutAllowed { get; set; }
        public WebDocPageUrl WebDocPageUrl { get; set; }
	}
}
