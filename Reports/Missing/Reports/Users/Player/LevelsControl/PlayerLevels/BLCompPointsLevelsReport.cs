/*
 * Turns a comp-points level transport into a report row with a localized name, the default and
 * manual flags and the priority. The name serves as the row's caption, and the properties are
 * given a fixed order.
 */
using System.Linq;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels
{
    /// <summary>
    /// A row of the comp-points levels report, named in the default language (else its first name).
    /// </summary>
    public class BLCompPointsLevelsReport : BLReportBase
    {
        public BLCompPointsLevelsReport(TCompPointsLevel transport, IServer server) : base(transport, server)
        {
            // A missing name array is treated as empty, so the name becomes null rather than
            // failing.
            var names = transport.name ?? new TLocalizedString[0];
            var defaultCode = SessionData.Options.DefaultLanguageCode;

            // The default-language name wins, then the first name in any language, then null. For
            // example, with names in two languages where the second matches the default, the
            // second one's value is used.
            Name = (names.FirstOrDefault(name => defaultCode.Equals(name.language.Create())) ?? names.FirstOrDefault())?.value;
            Default = transport.@default;
            Manual = transport.manual;
            Priority = transport.priority;
        }

        [CommonCategory]
        [DisplayText("Name")]
        public string Name { get; }

        [CommonCategory]
        [DisplayText("Default")]
        public bool Default { get; }

        [CommonCategory]
        [DisplayText("Manual")]
        public bool Manual { get; }

        [CommonCategory]
        [DisplayText("Priority")]
        public int Priority { get; }

        /// <summary>
        /// The caption is the localized name and is null when the level has no names.
        /// </summary>
        public override string GetCaption()
        {
            return Name;
        }

        public override string[] GetOrderProperties()
        {
            return new[] { nameof(Name), nameof(Priority), nameof(Default), nameof(Manual) };
        }
    }
}
